/*
 * Names the main game scene's UI prefabs, numbered in listed order from None = 0 up to TopupUICtr
 * at 22.
 */
namespace JiangHu
{
    /// <summary>
    /// 游戏界面预制名(QUIName.GameLength 个)
    /// </summary>
    public enum QUIName_Game
    {
        /// <summary>
        /// Zero is None, so a default value of this enum names no prefab.
        /// </summary>
        None = 0,
        AchieveUICtr,
        ApLessUICtr,
        ArmySelectUICtr,
        DreamModelSelectUICtr,
        DreamlandEventUICtr,
        DreamlandProgressRewardUICtr,
        EmailUICtr,
        GameArmyUICtr,
        GamePageUICtr,
        GameShiBeiUICtr,
        GameVipUICtr,
        GameWeaponInfoUICtr,
        GameWeaponUICtr,
        ItemSelectUICtr,
        MainMenuUICtr,
        MeridianOpenUICtr,
        SettingChangeIconUICtr,
        SettingChangeNameUICtr,
        SettingUICtr,
        ShopUICtr,
        TaskUICtr,
        TopupUICtr
    }
}
