namespace JiangHu
{
    /// <summary>
    /// 游戏和噩梦界面预制名(QUIName.RobotandGameLength 个)
    /// </summary>
    public enum QUIName_RobotAndGame
    {
        /// <summary>
        /// Preloaded for both the Game and Robot scenes; None is skipped.
        /// </summary>
        None = 0,
        AllHeroUICtr
    }
}
