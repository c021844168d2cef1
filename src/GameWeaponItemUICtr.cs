/*
 * One slot in the weapon list, showing either an available weapon, with durability out of 10,
 * name, icon and a red dot when GameWeaponInfoUICtr.CanUpgrade holds, or a locked placeholder
 * image. Init must run first to bind the widgets and the click callback, which receives the slot's
 * current model.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class GameWeaponItemUICtr : QUIBase
    {
        private JsonWeaponModel model;
        private Action<JsonWeaponModel> delClick;
        private Button goOpen;
        private GameObject goNoOpen;
        private Image imgIcon, imgNoIcon, imgRedPoint;
        private Text texPower, texName;

        public void Init(Action<JsonWeaponModel> _Del)
        {
            goOpen = InitBtnHaveSound("goOpen", BtnClick);
            goNoOpen = GetGo("goNoOpen");
            imgIcon = GetImg("ImgIcon");
            imgNoIcon = GetImg("imgWeaponBg");
            texPower = GetTex("TexPower");
            texName = GetTex("TexName");
            imgRedPoint = GetImg("imgRedPoint");
            delClick = _Del;
        }

        public void OpenWeapon(JsonWeaponModel _Model)
        {
            model = _Model;
            goOpen.gameObject.SetActive(true);
            goNoOpen.SetActive(false);
            // Durability is always shown out of a fixed maximum of 10.
            string durabilityStr = "耐久度:" + _Model.GetDurability() + "/" + 10;
            // Weapons with no star show a not-yet-forged note instead of durability.
            if (_Model.GetStar() < 1)
                durabilityStr = "尚未打造";
            texPower.text = durabilityStr;
            texName.text = _Model.GetName();
            imgIcon.sprite = _Model.GetNormalIcon();
            imgIcon.SetNativeSize();
            imgRedPoint.gameObject.SetActive(GameWeaponInfoUICtr.CanUpgrade(model.GetId()));
        }

        public void CloseWeapon(int _Id)
        {
            imgNoIcon.sprite = SpriteGetTool.GetWeaponSpr(_Id);
            imgNoIcon.SetNativeSize();
            // Clears the model so a locked slot holds no weapon while its open button is hidden.
            model = null;
            goOpen.gameObject.SetActive(false);
            goNoOpen.SetActive(true);
            imgRedPoint.gameObject.SetActive(false);
        }

        private void BtnClick()
        {
            delClick(model);
        }
    }
}
