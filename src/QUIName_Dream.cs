/*
 * Names the dream scene's UI prefabs, one member each, numbered upward in listed order from None =
 * 0. BattleFindCardUICtr is 1 and ZhenFaSelectUICtr is 30.
 */
namespace JiangHu
{
    /// <summary>
    /// 梦境界面预制名(QUIName.DreamLength 个)
    /// </summary>
    public enum QUIName_Dream
    {
        /// <summary>
        /// The default value names no prefab. Inserting a member renumbers every member after it.
        /// </summary>
        None = 0,
        BattleFindCardUICtr,
        BattlingPeopleUICtr,
        BuffConUICtr,
        DreamlandUICtr,
        FirstPassDreamUICtr,
        MapBattleLoserUICtr,
        MapBattleWinUICtr,
        MapBattlingUICtr,
        MapBofireUICtr,
        MapCardsPageUICtr,
        MapCaveUICtr,
        MapCommonUICtr,
        MapEquipPageUICtr,
        MapEventAltarUICtr,
        MapEventCorpseUICtr,
        MapEventOblivionUICtr,
        MapEventShopUICtr,
        MapEventSteleUICtr,
        MapEventTentUICtr,
        MapEventTreasureBoxUICtr,
        MapFightingUICtr,
        MapForgetWaterUICtr,
        MapGuideHuoBanUICtr,
        MapHeTongUICtr,
        MapHospitalUICtr,
        MapMysteryManUICtr,
        MapSelectUICtr,
        SelectEquipUICtr,
        UpgradeUICtr,
        ZhenFaSelectUICtr
    }
}
