/*
 * Adds a remaining cooldown to weapon data: ResetCd starts it from GetMacCd, and CanUse requires a
 * button-usable template, no cooldown remaining, and positive durability and star.
 */
namespace JiangHu
{
    /// <summary>
    /// 武器model
    /// </summary>
    public class WeaponModel : JsonWeaponModel
    {
        /// <summary>当前cd</summary>
        public int curCdCool;

        public WeaponModel()
        {
        }

        public WeaponModel(JsonWeaponModel _Model) : base(_Model)
        {
        }

        /// <summary>重置cd</summary>
        public void ResetCd()
        {
            curCdCool = GetMacCd();
        }

        /// <summary>上阵武器 是否有cd 隔几个回合用一次</summary>
        /// <returns></returns>
        public bool HaveCd()
        {
            // Any positive remaining cooldown blocks CanUse.
            return 0 < curCdCool;
        }

        /// <summary>是否可以使用</summary>
        /// <returns></returns>
        public bool CanUse()
        {
            return GetTplWeapon().IsBtnUse() && !HaveCd() && 0 < GetDurability() && 0 < GetStar();
        }
    }
}
