/*
 * A popup panel that shows details for an item, equipment, hero or weapon through a
 * GameBagLeftUICtr on the same object, plus up to two action buttons. ShowInfo with strings sets
 * each button's label, callback and close flag. A click can close the panel, runs the callback and
 * then clears the buttons.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using System;

namespace JiangHu
{
    public class EquipItemUICtr : QUIPanel
    {
        Text texOne, texTwo;
        Button btnOne, btnTwo;
        float xTwo;

        public override void Init()
        {
            btnOne = transform.Find("BtnOne").GetComponent<Button>();
            btnTwo = transform.Find("BtnTwo").GetComponent<Button>();
            texOne = transform.Find("BtnOne/TexOne").GetComponent<Text>();
            texTwo = transform.Find("BtnTwo/TexTwo").GetComponent<Text>();

            // Keeps button one's original x as its position when both buttons are shown. A lone
            // button is moved to x 5.5 instead.
            xTwo = btnOne.transform.localPosition.x;
            btnOne.AddEventOnBtnHaveSound(BtnOneClick);
            btnTwo.AddEventOnBtnHaveSound(BtnTwoClick);

            // The detail ShowInfo overloads forward to this component and return this, so button
            // setup can be chained after them.
            info = GetComponent<GameBagLeftUICtr>();
            info.Init();
            
        }

        GameBagLeftUICtr info;

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            // Entering with an empty label hides both buttons until a caller sets new ones.
            ShowInfo(string.Empty, null);
        }

        public EquipItemUICtr ShowInfo(JsonItemModel _Item)
        {
            info.ShowInfo(_Item);
            return this;
        }
        public EquipItemUICtr ShowInfo(JsonEquipModel _Item)
        {
            info.ShowInfo(_Item);
            return this;
        }

        public EquipItemUICtr ShowInfo(GameHeroModel _Model)
        {
            info.ShowInfo(_Model);
            return this;
        }

        public EquipItemUICtr ShowInfo(JsonWeaponModel _Weapon)
        {
            info.ShowInfo(_Weapon);
            return this;
        }

        bool closeSelf1 = false;
        bool closeSelf2 = false;

        public void ShowInfo(string _BtnOneDes,Action _DelOne,bool _CloseSelf1=true,string _BtnTwoDes=null,Action _DelTwo=null,bool _CloseSelf2=true)
        {
            closeSelf1 = _CloseSelf1;
            closeSelf2 = _CloseSelf2;
            // A button is shown only when its label is non-empty, so a null or empty label hides
            // it even if a callback is given.
            btnOne.gameObject.SetActive(! string.IsNullOrEmpty(_BtnOneDes));
            btnTwo.gameObject.SetActive(!string.IsNullOrEmpty(_BtnTwoDes));
            delOne = _DelOne;
            texOne.text = _BtnOneDes;
            delTwo = _DelTwo;
            texTwo.text = _BtnTwoDes;

            float tempX;
            if (string.IsNullOrEmpty(_BtnTwoDes))
            {
                tempX = 5.5f;
            }
            else
            {
                tempX = xTwo;
            }
            var tempPos= btnOne.transform.localPosition;
            tempPos.x = tempX;
            btnOne.transform.localPosition = tempPos;
        }

        Action delOne;
        Action delTwo;

        void BtnOneClick() {
            InfoClick(closeSelf1,delOne);
        }

        void BtnTwoClick()
        {
            InfoClick(closeSelf2, delTwo);
        }

        /// <summary>
        /// When closing, the panel closes before the callback runs. The buttons are cleared
        /// afterwards, so any button the callback set up is cleared too.
        /// </summary>
        void InfoClick(bool _Close, Action _Del)
        {
            if (_Close)
            {
                CloseSelf();
            }           
            if (_Del != null)
            {
                _Del();
            }
            if (_Close)
            {
                ShowInfo(string.Empty, null);
            }
        }
    }

}
