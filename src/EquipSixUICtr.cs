/*
 * Shows either a weapon or a hero in one panel with an icon, a name line and two description
 * lines. Init must find and initialize these before either ShowInfo overload is used.
 */
using UnityEngine.UI;

namespace JiangHu
{
    public class EquipSixUICtr : QUIBase
    {
        GoodUICtr goodCtr;
        Text texName, texOneInfo, texTwoInfo;

        public void Init()
        {
            goodCtr =this.GetGo<GoodUICtr>("GoodUICtr");
            goodCtr.Init();
            texName = GetTex("texName");
            texOneInfo = GetTex("texOneInfo");
            texTwoInfo = GetTex("texTwoInfo");
        }

        public void ShowOrHide(bool _Value)
        {
            gameObject.SetActive(_Value);
        }

        public void ShowInfo(JsonWeaponModel _Weapon)
        {
            goodCtr.ShowInfo(_Weapon);
            // For example, a weapon at star 3 shows its name followed by " Lv.3".
            texName.text = _Weapon.GetName() + " Lv." + _Weapon.GetStar();
            texOneInfo.text = _Weapon.GetInfoDesc();
            texTwoInfo.text = _Weapon.GetBattingDesc();
        }

        public void ShowInfo(GameHeroModel _Hero)
        {
            goodCtr.ShowInfo(_Hero);
            texName.text = _Hero.GetName();
            texOneInfo.text = _Hero.GetInfoDesc();
            // The second line is the hero's normal skill description, with true passed to include
            // the cooldown variant.
            texTwoInfo.text = _Hero.GetSkill().GetNormalSkillDescHaveCd(true);
        }
    }
}
