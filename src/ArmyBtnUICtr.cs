/*
 * A team slot button that remembers its slot index and hands it to the callback given to Init when
 * pressed; UpdateInfo shows a sprite in its icon, HideInfo hides it, and Init starts it hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace JiangHu
{
    //队伍英雄按钮
    public class ArmyBtnUICtr : QUIBase
    {     
        private int index;
        private Image imgIcon;
        private System.Action<int> del;

        /// <summary>
        /// Must run before UpdateInfo or HideInfo, since it looks up the icon they use.
        /// </summary>
        public void Init(int _Index, System.Action<int> _Del)
        {
            index = _Index;
            del = _Del;

            InitBtnHaveSound("btnInfo", BtnAddClick);
            imgIcon = GetImg("ImgIcon");
        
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

        #region Button
        //Add
        private void BtnAddClick()
        {
            // Reports which slot was pressed by passing the index stored in Init.
            del(index);
        }
        #endregion
    }
}
