namespace JiangHu
{
    /// <summary>
    /// 噩梦商店类型
    /// </summary>
    public enum eRobotShopType
    {
        /// <summary>
        /// Expedition is 0 here, but in eRobotSys Expedition is 2.
        /// </summary>
        Expedition,
        Arena
    }
}
