/*
 * Shows a modal message with up to two labelled buttons. Callers open it through ShowInfo, which
 * packs the text, labels, callbacks and close flags into a CommonInfo and passes it to the popup
 * system. Enter then reads that object as its first argument. Init must run first, because Enter
 * and the click handlers use the text, button and image references it caches. A button appears
 * only when its label is non-empty, and the first button is centred when the second one is absent.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class CommonSureUICtr : QUIPanel
    {
        #region ========== 数据结构 ==========
        /// <summary>
        /// Carries one popup's settings from ShowInfo to Enter. Each button has a label, an
        /// optional callback and a flag saying whether a click closes the panel first.
        /// </summary>
        public class CommonInfo
        {
            public string info;

            public string oneInfo;
            public Action delOne;
            public bool closeSelf1;

            public string twoInfo;
            public Action delTwo;
            public bool closeSelf2;

            public CommonInfo(string _Str, string _BtnOneDes, Action _DelOne, bool _CloseSelf1, string _BtnTwoDes, Action _DelTwo, bool _CloseSelf2)
            {
                info = _Str;

                oneInfo = _BtnOneDes;
                delOne = _DelOne;

                closeSelf1 = _CloseSelf1;

                twoInfo = _BtnTwoDes;
                delTwo = _DelTwo;

                closeSelf2 = _CloseSelf2;
            }
        }
        #endregion

        #region ========== 变量 ==========
        Image imgSelf;

        Text texInfo;

        Button btnOne;
        Button btnTwo;

        Text texOne;
        Text texTwo;

        CommonInfo info;

        /// <summary>
        /// The first button's x position as laid out in the prefab, restored whenever both buttons
        /// are shown.
        /// </summary>
        float xTwo;
        #endregion
        #region ========== 函数 ==========
        public override void Init()
        {
            base.Init();

            imgSelf = GetComponent<Image>();
            texInfo = GetTex("texInfo");

            texOne = GetTex("TexOne");
            texTwo = GetTex("TexTwo");

            btnOne = InitBtnHaveSound("BtnOne", BtnOneClick);
            btnTwo = InitBtnHaveSound("BtnTwo", BtnTwoClick);

            xTwo = btnOne.transform.localPosition.x;
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            info = _Arg[0] as CommonInfo;

            texInfo.text = info.info;

            texOne.text = info.oneInfo;
            texTwo.text = info.twoInfo;

            // The panel's own image stops catching clicks on every open; SetNoClick turns it back
            // on.
            imgSelf.raycastTarget = false;

            // With no second label the first button moves to x = 0; otherwise it returns to the x
            // saved in Init.
            float _PosX = string.IsNullOrEmpty(info.twoInfo) ? 0 : xTwo;

            Vector3 _Pos = btnOne.transform.localPosition;
            _Pos.x = _PosX;
            btnOne.transform.localPosition = _Pos;

            btnOne.gameObject.SetActive(!string.IsNullOrEmpty(info.oneInfo));
            btnTwo.gameObject.SetActive(!string.IsNullOrEmpty(info.twoInfo));
        }

        public void SetNoClick()
        {
            imgSelf.raycastTarget = true;
        }

        void BtnOneClick()
        {
            // CloseSelf is called before the callback, so the callback runs after the close has
            // been requested.
            if (info.closeSelf1)
            {
                CloseSelf();
            }

            if (info.delOne != null)
            {
                info.delOne();
            }
        }

        void BtnTwoClick()
        {
            if (info.closeSelf2)
            {
                CloseSelf();
            }

            if (info.delTwo != null)
            {
                info.delTwo();
            }
        }

        /// <summary>
        /// With only _Str given, both labels are empty, so the popup opens with no buttons.
        /// </summary>
        public static CommonSureUICtr ShowInfo(string _Str, string _BtnOneDes = "", Action _DelOne = null, bool _CloseSelf1 = true, string _BtnTwoDes = "", Action _DelTwo = null, bool _CloseSelf2 = true)
        {
            CommonInfo _Info = new CommonInfo(_Str, _BtnOneDes, _DelOne, _CloseSelf1, _BtnTwoDes, _DelTwo, _CloseSelf2);
            return MonoSingleton<QUISingleton>.Instance.OpenPopupEnterAnim(eABType.PrefabOnlyLocal, QUIName_Common.CommonSureUICtr.ToString(), _Info) as CommonSureUICtr;
        }
        #endregion
    }
}
