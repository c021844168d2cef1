/*
 * Gives each UI panel a lifecycle. Enter shows the panel on top of its siblings; Exit hides it and
 * its mask; Clear runs End and destroys it. SetPanelType creates a mask from QUISingleton the
 * first time it is called and reuses it after that. The mask is given GetCanClose as its close
 * check, and CloseSelf goes through the mask's close button. SetABInfo records the bundle and
 * asset a panel came from, for the Same lookups.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// UI面板
    /// </summary>
    public class QUIPanel : QUIBase
    {
        /// <summary>
        /// Null until SetPanelType runs. Exit, Clear and CloseSelf skip mask work while it is null.
        /// </summary>
        private QMaskInfo maskInfo;

        private eABType abType;
        private string abname;

        /// <summary>
        /// 初始化
        /// </summary>
        public virtual void Init()
        {

        }

        /// <summary>
        /// 结束
        /// </summary>
        protected virtual void End()
        {

        }

        /// <summary>
        /// 显示这个界面
        /// </summary>
        /// <param name="_Arg"></param>
        public virtual void Enter(params object[] _Arg)
        {
            // Moving to the last sibling draws this panel above the others under the same parent.
            transform.SetAsLastSibling();
            BaseShowOrHide(true);
        }

        /// <summary>
        /// 更新这个界面
        /// </summary>
        public virtual void UpdatePanel()
        {

        }

        /// <summary>
        /// 界面动画结束时调用
        /// </summary>
        public virtual void AnimEnd()
        {

        }

        /// <summary>
        /// 退出这个界面
        /// </summary>
        public virtual void Exit()
        {
            BaseShowOrHide(false);
            if (maskInfo != null)
            {
                maskInfo.Hide();
            }
        }

        /// <summary>
        /// 清除这个界面
        /// </summary>
        public void Clear()
        {
            if (maskInfo != null)
            {
                maskInfo.Clear();
            }
            End();
            // Unity destroys the object after the current frame's update, not at once.
            DestroyObject(this.gameObject);
        }

        /// <summary>
        /// 设置面板类型
        /// </summary>
        /// <param name="_Type"></param>
        public void SetPanelType(List<ePopupType> _Type)
        {
            if (maskInfo == null)
            {
                // Only one mask is created per panel. Later calls just pass new popup types to
                // Show.
                maskInfo = MonoSingleton<QUISingleton>.Instance.InsOneMask();
                maskInfo.SetDelInfo(GetCanClose);
            }
            maskInfo.Show(_Type);
        }

        /// <summary>
        /// 关闭该界面
        /// </summary>
        protected virtual void CloseSelf()
        {
            // Without a mask this does nothing, because closing is routed through the mask.
            if(maskInfo != null)
            {
                maskInfo.BtnCloseClick();
            }            
        }

        public void SetABInfo(eABType _Type, string _Name)
        {
            abType = _Type;
            abname = _Name;
        }


        public bool Same(eABType _Type, string _Name)
        {
            if (abType == _Type && abname == _Name)
            {
                return true;
            }
            return false;
        }

        public bool Same(string _Name)
        {
            // Matches either the GameObject name or the asset name recorded by SetABInfo.
            if (gameObject.name == _Name || abname == _Name)
            {
                return true;
            }
            return false;
        }

        public void BaseShowOrHide(bool _Value)
        {
            gameObject.SetActive(_Value);
        }

        protected virtual bool GetCanClose()
        {
            return true;
        }
    }
}
