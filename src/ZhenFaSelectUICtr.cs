/*
 * Lets the player pick a formation number for a battle actor from up to four buttons, labelled
 * with consecutive values starting at the template's numMin. Enter reads the card and actor, then
 * labels and shows the buttons. A click parses the label back to a number, passes it to
 * actor.AddZhenFa with the stored template and star, and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class ZhenFaSelectUICtr : QUIPanel
    {
        Text texNum1;
        Text texNum2;
        Text texNum3;
        Text texNum4;

        Button btn1;
        Button btn2;
        Button btn3;
        Button btn4;


        TplCardFormation card;
        int star;
        BattleActorCtr actor;

        public override void Init()
        {
            texNum1 = GetTex("tex1");
            texNum2 = GetTex("tex2");
            texNum3 = GetTex("tex3");
            texNum4 = GetTex("tex4");

            btn1 = InitBtnHaveSound("btn1", Btn1Click);
            btn2 = InitBtnHaveSound("btn2", Btn2Click);
            btn3 = InitBtnHaveSound("btn3", Btn3Click);
            btn4 = InitBtnHaveSound("btn4", Btn4Click);

        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // Needs both a CardModel and a BattleActorCtr. With fewer arguments, the fields and
            // buttons keep their previous state.
            if (1 < _Arg.Length)
            {
                var carTpl = _Arg[0] as CardModel;
                actor = _Arg[1] as BattleActorCtr;
                star = carTpl.GetStar();
                card = TplCardFormation.GetTpl(carTpl.GetTid());
                UpdateInfo(card.numMin, card.numMax);
            }
        }




        private void UpdateInfo(int _Min, int _Max)
        {
            // For example, numMin 2 and numMax 4 give num 3, so buttons 1 to 3 show 2, 3 and 4 and
            // button 4 is hidden. A range wider than four offers only its first four values.
            var num = _Max - _Min + 1;
            btn1.gameObject.SetActive(0 < num);
            btn2.gameObject.SetActive(1 < num);
            btn3.gameObject.SetActive(2 < num);
            btn4.gameObject.SetActive(3 < num);

            texNum1.text = _Min.ToString();
            texNum2.text = (_Min + 1).ToString();
            texNum3.text = (_Min + 2).ToString();
            texNum4.text = (_Min + 3).ToString();

        }

        private void Btn1Click()
        {
            BtnClick(texNum1.text);
        }

        private void Btn2Click()
        {
            BtnClick(texNum2.text);
        }

        private void Btn3Click()
        {
            BtnClick(texNum3.text);
        }

        private void Btn4Click()
        {
            BtnClick(texNum4.text);
        }

        private void BtnClick(string _Num)
        {
            // The label text is the only source of the chosen value, so the labels must stay plain
            // integers.
            var num = int.Parse(_Num);
            actor.AddZhenFa(card, star, num);
            CloseSelf();
        }

    }
}
