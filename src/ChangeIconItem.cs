/*
 * One selectable avatar cell. Init stores the selection callback and wires the icon button, Show
 * fills and activates the cell, and a click passes back the id that Show was last given.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 可选择的头像
    /// </summary>
    public class ChangeIconItem : QUIBase
    {
        #region Field

        Button btnInfo;
        System.Action<int> del;
        int heroId;

        #endregion

        #region Custom

        public void Init(System.Action<int> _Del)
        {
            del = _Del;
            btnInfo = InitBtnHaveSound("imgIcon", BtnInfoClick);
        }

        public void Show(int _Index, Sprite _Spr)
        {
            heroId = _Index;
            btnInfo.image.sprite = _Spr;
            btnInfo.image.SetNativeSize();
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        void BtnInfoClick()
        {
            // Init must run before any click, because del is only set there.
            del(heroId);
        }

        #endregion Custom
    }
}
