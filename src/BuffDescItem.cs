/*
 * One row of the buff popup: an optional icon followed by a description, with the container width
 * fitted to the text. Init must run first. It caches the parts and records the text's current
 * position as the with-icon spot and a point 20 units further left as the no-icon spot. One
 * ShowInfo overload shows a buff with its icon and returns the width used; the other shows plain
 * text without an icon.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class BuffDescItem : QUIBase
    {
        private RectTransform tra;

        private Image imgIcon;

        private Text texDesc;

        private Vector3 noImagePos;

        private Vector3 haveImagePos;

        /// <summary>
        /// Both positions stay at zero until Init reads them from the layout.
        /// </summary>
        public BuffDescItem()
        {
            noImagePos = Vector3.zero;
            haveImagePos = Vector3.zero;
        }

        public void Init()
        {
            tra = (GetGo("parent").transform as RectTransform);
            imgIcon = GetImg("imgIcon");
            texDesc = GetTex("texDesc");
            haveImagePos = texDesc.transform.localPosition;
            noImagePos = haveImagePos - Vector3.right * 20f;
        }

        public int ShowInfo(Buff _Buff)
        {
            ShowOrHide(_Value: true);
            imgIcon.sprite = _Buff.GetIcon();
            imgIcon.SetNativeSize();
            texDesc.text = _Buff.GetDesc(1);
            imgIcon.gameObject.SetActive(value: true);
            texDesc.transform.localPosition = haveImagePos;
            // The width is the text's preferred width plus 50 padding; for example, 173.2 gives
            // 223.2 before it is returned through QTool.FloatCelling.
            float num = texDesc.preferredWidth + 50f;
            tra.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, num);
            return QTool.FloatCelling(num);
        }

        public void ShowInfo(string _Str)
        {
            ShowOrHide(_Value: true);
            texDesc.text = _Str;
            imgIcon.gameObject.SetActive(value: false);
            texDesc.transform.localPosition = noImagePos;
            // This overload returns no width, so callers cannot measure text-only rows.
            tra.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, texDesc.preferredWidth + 50f);
        }

        public void Hide()
        {
            ShowOrHide(_Value: false);
        }

        private void ShowOrHide(bool _Value)
        {
            base.gameObject.SetActive(_Value);
        }
    }
}
