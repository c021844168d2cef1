/*
 * Pad-only top and bottom bars: on Start it finds them, positions and sizes them when running on a
 * pad, and shows them only there.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

namespace JiangHu
{
    public class SuitUICtr : QUIBase
    {
        #region 参数
        private RectTransform traTop;
        private RectTransform traBottom;
        #endregion

        #region 逻辑
        void Start()
        {
            traTop = GetTra("imgTop") as RectTransform;
            traBottom = GetTra("imgBottom") as RectTransform;
            Deal();
            ShowSuit(QApp.IsPad());
        }

        /// <summary>
        /// On a pad the bars sit half the reference height above and below the center, so a
        /// reference height of 1334 gives plus and minus 667. Both are sized vertically to the
        /// screen height in pixels; on other devices nothing changes.
        /// </summary>
        public void Deal()
        {
            var tmpW = Screen.width;
            var tmpH = Screen.height;
            var tmpRef = QTool.GetRootScaler().referenceResolution;
            if (QApp.IsPad())
            {
                traTop.anchoredPosition = Vector2.up * tmpRef.y / 2;
                traBottom.anchoredPosition = Vector2.up * -tmpRef.y / 2;
                traTop.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,tmpH);
                traBottom.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical,tmpH);
            }
        }

        public void ShowSuit(bool _Value)
        {
            traTop.gameObject.SetActive(_Value);
            traBottom.gameObject.SetActive(_Value);
        }
        #endregion
    }
}
