/*
 * Dialog panel that prints each line through TypeWriterEffect and reports clicks back to its owner
 * through the action passed to Init. Init must run first: it looks up child widgets by name, wires
 * the click, starts two endless looping tweens and hides the panel. A click while the text is
 * still typing only completes the text; a click after that calls the owner's next action.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace JiangHu
{
    /// <summary>
    /// 对话面板显示
    /// </summary>
    public class DialogUICtr : QUIBase
    {
        private GameObject goDialog = null;

        private Text texInfo = null; //文字
        private Image imgUp = null; //右上角向上的提示
        private Image imgAnim = null;

        private TypeWriterEffect twe = null;

        private Action delNext = null;

        #region Init
        public void Init(Action _DelNect)
        {
            delNext = _DelNect;
            goDialog = GetGo("btnOneClick");
            texInfo = GetTex("texContent");
            imgUp = GetImg("imgUp");
            imgAnim = GetImg("imgAnim");

            InitBtnHaveSound("btnOneClick", BtnOtherClick);


            //向上提示动画
            Vector3 v = imgUp.transform.localPosition;
            float y = v.y;
            imgUp.SetNativeSize();
            // Moves the up hint 10 units above its start and back every 0.4s, forever, since Yoyo
            // with -1 loops never ends.
            imgUp.transform.DOLocalMoveY(y + 10, 0.4f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            // Fades the image to alpha 0.2 over 2s and back, endlessly.
            imgAnim.DOFade(0.2f, 2).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

            Hide();
        }
        #endregion

        #region 显示/隐藏
        /// <summary>
        /// 显示
        /// </summary>
        public void Show(string _Info)
        {
            goDialog.SetActive(true);
            gameObject.SetActive(true);
            // Moving the panel last among its siblings makes it draw over them.
            transform.SetAsLastSibling();
            texInfo.text = string.Empty;
            twe = TypeWriterEffect.DoText(texInfo, _Info);
        }

        /// <summary>
        /// 隐藏
        /// </summary>
        public void Hide()
        {
            gameObject.SetActive(false);
        }
        #endregion

        #region 点击下一个
        private void BtnOtherClick()
        {
            if (twe != null && twe.isPlaying)
            {
                // EndAnim(true) shows the full text and fires any finish callback without
                // advancing to the next line.
                twe.EndAnim(true);
            }
            else
            {
                if (delNext != null) { delNext(); }
            }
        }
        #endregion
    }
}
