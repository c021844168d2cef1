/*
 * Shows one icon and number on a card's right side, with the sprite loaded by the enum value's
 * name. For damage with a second value, the number turns red when it is below that value and green
 * when above it; for example, [3, 5] gives red.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class CardRightItemUICtr : QUIBase
    {
        private Image imgInfo;
        private Text texNum;


        public void Init()
        {
            imgInfo = GetImg("imgInfo");
            texNum = GetTex("texNum");
            transform.localScale = Vector3.one * 1.2f;
        }

        public void ShowInfo(eCardRightType _Info, List<int> _Num)
        {
            gameObject.SetActive(true);
            Sprite Sp = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, _Info.ToString());
            imgInfo.sprite = Sp;
            imgInfo.SetNativeSize();
            // Requires at least one element, and only the first one is displayed.
            int num = _Num[0];
            string str = num.ToString();
            texNum.text = str;
            Color color = Color.white;
            if (_Info == eCardRightType.damage && 1 < _Num.Count)
            {
                if (_Num[0] < _Num[1])
                {
                    color = "#D51D1DFF".HexToColor();
                }
                else if (_Num[1] < _Num[0])
                {
                    color = "#14AA00FF".HexToColor();
                }
            }

            texNum.color = color;
        }

        public void HideInfo()
        {
            gameObject.SetActive(false);
        }
    }
}
