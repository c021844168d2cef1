namespace JiangHu
{
    /// <summary>
    /// 技能时机
    /// </summary>
    public enum ePowerTiming
    {
        //同 eTimingType.Normal
        Now = 0
    }
}
