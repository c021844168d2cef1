namespace JiangHu
{
    /// <summary>
    /// 抽卡界面预制名(QUIName.DrawLength 个)
    /// </summary>
    public enum QUIName_Draw
    {
        /// <summary>
        /// Preload loops start at 1, skipping None; names must match prefabs.
        /// </summary>
        None = 0,
        DrawUICtr,
        ReelBuyUICtr,
        SeeHeroCardUICtr
    }
}
