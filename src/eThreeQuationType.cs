namespace JiangHu
{
    /// <summary>
    /// 三种品质: 值 + 2 = eFiveQuationType
    /// </summary>
    public enum eThreeQuationType
    {
        None = 0,
        /// <summary>
        /// Adding 2 gives eFiveQuationType, for example Purple 2 becomes 4. Default (4) maps to no
        /// member.
        /// </summary>
        Blue = 1,
        Purple = 2,
        Orange = 3,
        Default = 4
    }
}
