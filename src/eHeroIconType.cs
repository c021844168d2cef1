namespace JiangHu
{
    /// <summary>
    /// 武侠头像类型
    /// </summary>
    public enum eHeroIconType
    {
        /// <summary>
        /// Fang is 0, the default icon type.
        /// </summary>
        Fang,
        Yuan,
        BuOu
    }
}
