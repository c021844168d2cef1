/*
 * Shows the defeat popup after a dream-map battle and routes the player's next step. Init caches
 * the texts, buttons and Graphic children, so it must run before Enter. Enter fades those graphics
 * in from transparent, shows a random defeat line, sets the buttons according to whether the dream
 * map is active, marks the dream player dead and plays the defeat sound. BtnTwo closes the battle
 * and then either ends the dream game or reports the tutorial loss, while BtnOne reloads the Game
 * scene.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 梦境战斗输掉时的界面
    /// </summary>
    public class MapBattleLoserUICtr : QUIPanel
    {
        private Text texDesc;
        private List<Graphic> info;
        private Button btnOne;
        private Text texTwo;
        //战斗失败的描述文字
        private readonly List<string> infos = new List<string>
        {
            "在敌人身边连续翻滚了数次后，少年体力不支，中招倒地。",
            "“哦，糟了！”敌人的示弱声试图骗过少年。少年快步追上前去，结果露出了破绽。",
            "只见敌人身法如电如风，刹那闪到少年身前，以浑厚内力拍下一掌。一道金光冲天而起，少年的武器落到了地上。"
        };
        public override void Init()
        {
            base.Init();
            texDesc = GetTex("TexDesc");
            InitBtnHaveSound("BtnTwo", BtnSureClick);
            btnOne = InitBtnHaveSound("BtnOne", BtnOneClick);
            texTwo = GetTex("texTwo");
            info=new List<Graphic>();
            transform.GetCom(info);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // Alpha is reset to zero first so that every reopening fades from fully transparent,
            // even when an earlier fade already reached full opacity.
            for (var i = 0; i < info.Count; i++)
            {
                var col = info[i].color;
                col.a = 0;
                info[i].color = col;
            }
            for (var i = 0; i < info.Count; i++)
            {
                // Fades each graphic to alpha 1 over one second at a constant rate.
                info[i].DOFade(1, 1).SetEase(Ease.Linear);
            }
            texDesc.text = GetDesc();
            var onDream = MonoSingleton<DreamMapMng>.Instance.OnDreaming();
            // While dreaming, only the settlement button remains, because BtnOne is hidden;
            // outside a dream the label offers a retry and BtnOne is shown as well.
            texTwo.text = onDream ? "结算" : "再试一次";
            btnOne.gameObject.SetActive(!onDream);
            Singleton<DreamPlayerMng>.Instance.SetDead();
            
            
            MonoSingleton<QAudioSingleton>.Instance.PlayMusicAudio(null,0.5f);
            MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_loser);
        }
        
        public static void Open()
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopup(
                eABType.dream, QUIName_Dream.MapBattleLoserUICtr.ToString(), ePopupType.None);
        }

        private void BtnSureClick()
        {
            // The battle is exited before branching, so both outcomes start with the battle
            // already closed.
            MonoSingleton<DreamBattleMng>.Instance.Exit(true);
            if (MonoSingleton<DreamMapMng>.Instance.OnDreaming())
            {
                MonoSingleton<DreamMapMng>.Instance.EndDreamGame(false,true,false);
            }
            else
            {
                Singleton<TutorialLevelMng>.Instance.BattlingLoser();
            }
        }

        private void BtnOneClick()
        {
            MonoSingleton<QApp>.Instance.EnterScene(eSceneType.Game, null);
        }
        //随机获取战斗失败的文字描述
        private string GetDesc()
        {
            // The value from QTool.RangeInt(infos.Count) is used directly as an index, so it must
            // fall below the three entries in the list.
            var str = infos[QTool.RangeInt(infos.Count)];

            return str;
        }
    }
}
