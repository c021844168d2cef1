/*
 * Names the UI prefabs shared by the dream and main game scenes, numbered in order from None = 0
 * up to HeroUpgradeUICtr at 7.
 */
namespace JiangHu
{
    /// <summary>
    /// 梦境和游戏界面预制名(QUIName.DreamandGameLength 个)
    /// </summary>
    public enum QUIName_DreamAndGame
    {
        None = 0,
        BattleCardInfoUICtr,
        EndDreamlandUICtr,
        GameHeroInfoUICtr,
        GetNormalRewardUICtr,
        GoodShowUICtr,
        HeroShowUICtr,
        HeroUpgradeUICtr
    }
}
