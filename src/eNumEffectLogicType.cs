namespace JiangHu
{
    /// <summary>
    /// 效果值类型(EffectValueType)
    /// </summary>
    public enum eNumEffectLogicType
    {
        //进化: CardPowerEV34
        AddPowerplayCountIsInitNum = 34
    }
}
