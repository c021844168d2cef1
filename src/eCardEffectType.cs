namespace JiangHu
{
    /// <summary>
    /// 卡牌效果ID
    /// </summary>
    public enum eCardEffectType
    {
        //透支
        LuckUseAddPower = 52
    }
}
