/*
 * Names the nightmare UI prefabs, numbered in listed order from None = 0 up to RobotWinUICtr at
 * 15.
 */
namespace JiangHu
{
    /// <summary>
    /// 噩梦界面预制名(QUIName.RobotLength 个)
    /// </summary>
    public enum QUIName_Robot
    {
        /// <summary>
        /// The default value, None, names no prefab.
        /// </summary>
        None = 0,
        ExpeditionUICtr,
        GundamUICtr,
        RobotBattlingUICtr,
        RobotBgUICtr,
        RobotEquipInfoUICtr,
        RobotEquipSelectUICtr,
        RobotLoserUICtr,
        RobotMainUICtr,
        RobotPageUICtr,
        RobotRankUICtr,
        RobotRecordUICtr,
        RobotShopUICtr,
        RobotSkillUICtr,
        RobotSportsUICtr,
        RobotWinUICtr
    }
}
