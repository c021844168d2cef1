/*
 * Shared base for the two halves of the main menu. Subclasses register each entry's button,
 * background and name under an index and look them up later, and the whole panel fades through a
 * CanvasGroup. Init must run first, because it finds or adds the CanvasGroup that ShowDream
 * writes. Only one fade tween is kept at a time; a new fade or End kills the running one.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 主界面左右两半的公共部分: 按下标存的功能入口(按钮, 背景, 名字), 淡入淡出
    /// </summary>
    public class MainMenuTwoCommon : QUIBase
    {
        /// <summary>
        /// The three tables are keyed by the subclass's own index (dream ids in the right half).
        /// The Get methods return null for an unknown index instead of throwing.
        /// </summary>
        Dictionary<int, QButton> dicBtn = new Dictionary<int, QButton>();
        Dictionary<int, Image> dicBg = new Dictionary<int, Image>();
        Dictionary<int, Text> dicName = new Dictionary<int, Text>();

        CanvasGroup group;
        Tween tween;

        #region 生命周期
        public virtual void Init()
        {
            group = GetComponent<CanvasGroup>();
            if (group == null)
            {
                group = gameObject.AddComponent<CanvasGroup>();
            }
        }

        public virtual void End()
        {
            if (tween != null)
            {
                tween.Kill();
                tween = null;
            }
        }

        public virtual void UpdatePanel()
        {
        }
        #endregion

        #region 功能入口
        /// <summary>
        /// Adding an index that already exists overwrites all three of its entries.
        /// </summary>
        public void AddInfo(int _Index, QButton _Btn, Image _Bg, Text _Name)
        {
            dicBtn[_Index] = _Btn;
            dicBg[_Index] = _Bg;
            dicName[_Index] = _Name;
        }

        public QButton GetInfoBtn(int _Index)
        {
            QButton btn;
            dicBtn.TryGetValue(_Index, out btn);
            return btn;
        }

        public Image GetInfoBg(int _Index)
        {
            Image img;
            dicBg.TryGetValue(_Index, out img);
            return img;
        }

        public Text GetInfoName(int _Index)
        {
            Text tex;
            dicName.TryGetValue(_Index, out tex);
            return tex;
        }
        #endregion

        #region 显示
        /// <summary>
        /// 淡入或淡出, _Now 为立即; 结束后调 _End
        /// </summary>
        public void ShowDream(bool _Show, bool _Now, Action _End = null)
        {
            // Killing the old tween without completing it means its OnComplete never runs, so an
            // interrupted fade never calls its own _End.
            if (tween != null)
            {
                tween.Kill();
                tween = null;
            }
            float target = _Show ? 1f : 0f;
            if (_Now)
            {
                group.alpha = target;
                if (_End != null) { _End(); }
                return;
            }
            // The fade is linear over 0.3 seconds from whatever the current alpha is. A fade from
            // 0.4 to 1 still takes the full 0.3 seconds.
            tween = DOTween.To(() => group.alpha, x => group.alpha = x, target, 0.3f).SetEase(Ease.Linear).OnComplete(() =>
            {
                // The field is cleared before _End runs, so _End may safely start another fade.
                tween = null;
                if (_End != null) { _End(); }
            });
        }

        public void ShowOrHide(bool _Value)
        {
            gameObject.SetActive(_Value);
        }
        #endregion
    }
}
