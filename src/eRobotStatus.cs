namespace JiangHu
{
    /// <summary>
    /// 机甲行为的受击类型(JsonActionModel.GetStatus)
    /// </summary>
    public enum eRobotStatus
    {
        /// <summary>
        /// Only status 2 has a member; other GetStatus values have no name.
        /// </summary>
        Buff = 2
    }
}
