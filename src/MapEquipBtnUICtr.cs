/*
 * A slot button that stores its index and a callback. A click passes the index to the callback,
 * and UpdateInfo and HideInfo show or hide its icon.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class MapEquipBtnUICtr:QUIBase
    {
        private int index;

        private Image imgIcon;
       
        private Action<int> del;
        public void Init(int _Index,Action<int> _Del)
        {
            index = _Index;
            del = _Del;

            imgIcon = GetImg("ImgIcon");

            InitBtnHaveSound("btnInfo", BtnAddClick);

            // The slot starts without an icon until UpdateInfo is called.
            HideInfo();
        }

        public void UpdateInfo(Sprite _Spr)
        {
            imgIcon.sprite = _Spr;
            imgIcon.gameObject.SetActive(true);
        }

        public void HideInfo()
        {
            imgIcon.gameObject.SetActive(false);
        }

        private void BtnAddClick()
        {
            del(index);
        }

        
    }
}
