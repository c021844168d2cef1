/*
 * Drives a card slot panel: Init looks up child objects and wires the background button, ShowInfo
 * fills the slot from an IOtherCard and shows it, and a click opens details for the last card
 * shown. Init must run before ShowInfo, which writes to the looked-up fields.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class BaseCardUICtr : QUIBase
    {
        private GameObject goNormal;
        private GameObject goOther;
        private Button btnInfo;
        private Image imgInfo;
        private Image imgBgInfo;
        private CardModel card;
        private Text texNum;

        public void Init()
        {
            goNormal = GetGo("goNormal");
            goOther = GetGo("goOther");

            imgInfo = GetImg("imgCardInfo");
            imgBgInfo = GetImg("imgCardBgInfo");

            texNum = GetTex("texRound");

            btnInfo = InitBtnHaveSound("imgBg", BtnInfoClick);
            // The panel stays inactive until ShowInfo is called.
            HideInfo();
        }

        public void ShowInfo(IOtherCard _Tid)
        {
            this.gameObject.SetActive(true);
            int _id = _Tid.GetTId();
            int starId = _Tid.GetStar();
            var num = _Tid.GetNum();
            // A count of zero or less leaves the label blank; 3 shows "3".
            texNum.text = num > 0 ? num.ToString() : string.Empty;
            card = CardLoadMng.Instance.GetCard(_id);
            card.SetStar(starId);
            var type = card.GetCardType();
            // ZhenFa cards use the goOther layout and skip the info sprites below; other types use
            // goNormal.
            goOther.SetActive(type == eCardType.ZhenFa);
            goNormal.SetActive(!(type == eCardType.ZhenFa));
            btnInfo.image.sprite = SpriteGetTool.GetFiveQuaBgSpr(card.Tpl.GetBgIndex());
            if (type != eCardType.ZhenFa)
            {
                var sprs = SpriteGetTool.GetCardInfo(_id);
                if (sprs != null)
                {
                    // Index 0 fills the info image and index 1 its background; a null result keeps
                    // the previous sprites.
                    imgInfo.sprite = sprs[0];
                    imgInfo.SetNativeSize();
                    imgBgInfo.sprite = sprs[1];
                    imgBgInfo.SetNativeSize();
                }
            }
        }

        public void HideInfo()
        {
            this.gameObject.SetActive(false);
        }

        private void BtnInfoClick()
        {
            // Nothing opens until ShowInfo has loaded a card.
            if (card == null) return;
            BattleCardInfoUICtr.ShowInfo(card, DreamBattleMng.Instance.Left, 0);
        }
    }
}
