namespace JiangHu
{
    /// <summary>
    /// 物品选择界面的类型
    /// </summary>
    public enum eItemSelectType
    {
        /// <summary>
        /// Weapon is 0, the default selection type.
        /// </summary>
        Weapon,
        Maps
    }
}
