/*
 * Drives the guide overlay: Init maps six panels to type numbers 1 to 6 and wires their finish
 * clicks, and Show picks the panel for a TplTutorial record's type, hides the previous one and
 * sets the background mask. Init must run before Show, which uses the table and mask button Init
 * fills.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

namespace JiangHu
{
    public class QGuideUICtr : QUIBase
    {
        /// <summary>
        /// 过渡界面
        /// </summary>
        Button btnMask;
        /// <summary>
        /// 文本
        /// </summary>
        GuideOneUICtr one;
        /// <summary>
        /// 对话
        /// </summary>
        GuideTwoUICtr two;
        /// <summary>
        /// 点击指引
        /// </summary>
        GuideThreeUICtr three;
        /// <summary>
        /// 周身箭头动画+放大
        /// </summary>
        GuideFourUICtr four;
        /// <summary>
        /// 遮罩+完成按钮
        /// </summary>
        GuideFiveUICtr five;
        /// <summary>
        /// 遮罩+箭头
        /// </summary>
        GuideSixUICtr six;

        Action delFinsh;

        GuideUICommon pre;

        Dictionary<int, GuideUICommon> dic;

        TplTutorial tpl;


        public QGuideUICtr()
        { }

        public void Init(Action _Del)
        {
            btnMask = InitBtnNoSound("mask", BtnQuickClick);
            delFinsh = _Del;

            one = GetGo<GuideOneUICtr>("one");
            two = GetGo<GuideTwoUICtr>("two");
            three = GetGo<GuideThreeUICtr>("three");
            four = GetGo<GuideFourUICtr>("four");
            five = GetGo<GuideFiveUICtr>("five");
            six = GetGo<GuideSixUICtr>("six");

            one.Init(BtnFinshClick);
            two.Init(BtnFinshClick);
            three.Init(BtnFinshClick);
            four.Init(BtnFinshClick);
            five.Init(BtnFinshClick);
            six.Init(BtnFinshClick);

            six.SetMask(btnMask.image);

            dic = new Dictionary<int, GuideUICommon>
            {
                {1,one },
                {2,two },
                {3,three },
                {4,four },
                {5,five },
                {6,six },
            };


            // tpl is still null here, so this first Hide never closes the card info popup.
            Hide();
        }

        public void Show(TplTutorial _Data, Transform _Tra)
        {
            tpl = _Data;

            gameObject.SetActive(true);
            // Moves the overlay to the end of its parent's children so it draws above sibling UI.
            transform.SetAsLastSibling();

            int _Type = tpl.type;

            // The mask shows unless bgNoShow is 1, and types 2 and 6 always show it; e.g. bgNoShow
            // 1 hides it for type 3 but not type 6.
            bool _Res = _Data.bgNoShow != 1 || _Type == 2 || _Type == 6;


            SetMaskInfo(_Res);

            if (pre != null)
            {
                pre.Hide();
            }

            // A type outside 1 to 6 has no entry and throws here.
            pre = dic[_Data.type];
            pre.Show(_Data, _Tra);
        }

        public void Hide()
        {
            if (pre != null)
            {
                pre.Hide();
            }
            gameObject.SetActive(false);
            // Uses the last shown record, so a step with closeCardInfo 1 also closes the battle
            // card info popup.
            if (tpl != null && tpl.closeCardInfo == 1)
            {
                MonoSingleton<QUISingleton>.Instance.ClosePopupPanel(eABType.DreamWords, QUIName_DreamAndGame.BattleCardInfoUICtr.ToString(), true);
            }
        }

        /// <summary>
        /// 设置背景遮罩
        /// </summary>
        protected void SetMaskInfo(bool _Show)
        {
            Color _Color = btnMask.image.color;
            // Only the alpha changes; the mask button itself stays in place.
            _Color.a = _Show ? 0.58f : 0f;
            btnMask.image.color = _Color;
        }

        void BtnFinshClick()
        {
            pre.WantClose(delFinsh);
        }

        void BtnQuickClick()
        {
            pre.QuickShow();
        }
    }
}
