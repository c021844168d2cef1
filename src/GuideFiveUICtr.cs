/*
 * Guide panel that points at a target transform with an upward arrow. It plays a 13-frame sprite
 * animation on the arrow, places the arrow above the target and bobs it with a looping tween.
 * RealInit adds the frame player once, and InitAnims loads the frames on the first Show only. Hide
 * kills the bobbing tween before the base class hides the panel.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 指引界面
    /// </summary>
    public class GuideFiveUICtr : GuideUICommon
    {
        private Transform goUp = null;

        //动画
        private List<Sprite> allSpr = null;//向上箭头的序列帧
        private QTexsCtr animCtr = null;
        private Tweener tw = null;

        #region 初始化相关
        protected override void RealInit()
        {
            base.RealInit();

            goUp = GetTra("imgUp");
            animCtr = goUp.gameObject.AddComponent<QTexsCtr>();
            animCtr.SetSave().SetLoop(true);
        }

        private void InitAnims()
        {
            if (allSpr == null)
            {
                string str = string.Empty;
                allSpr = new List<Sprite>();

                for (int i = 1; i < 14; i++)
                {
                    // Builds zero-padded names from up_01 to up_13, since i runs from 1 to 13.
                    str = "up_" + (i < 10 ? ("0" + i) : i.ToString());
                    Sprite spr = QLoad.LoadSprite(eABType.DreamSprite, str);
                    allSpr.Add(spr);
                }
            }
        }
        #endregion

        #region 显示隐藏
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="_Info">Info.</param>
        /// <param name="_Tra">Tra.</param>
        public override void Show(TplTutorial _Info, Transform _Tra)
        {
            base.Show(_Info, _Tra);
            InitAnims();
            animCtr.PlayAnim(allSpr, null, 0);

            // Takes the target's world position, then shifts 100 local units up so the arrow sits
            // above it.
            goUp.position = _Tra.position;
            Vector3 v = goUp.localPosition;
            v += new Vector3(0, 100, 0);
            goUp.localPosition = v;

            v = goUp.localPosition;
            float y = v.y;
            // The bob starts from the adjusted position and rises 30 units over 0.7s, back and
            // forth forever.
            tw = goUp.DOLocalMoveY(y + 30, 0.7f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }
        /// <summary>
        /// 隐藏
        /// </summary>
        public override void Hide()
        {
            // Killing the tween here keeps repeated Show calls from stacking tweens on goUp.
            if (tw != null) { tw.Kill(false); }
            tw = null;

            base.Hide();
        }
        #endregion
    }
}
