namespace JiangHu
{
    /// <summary>
    /// 地图格子效果
    /// </summary>
    public enum eMapEffectType
    {
        //OpFoodAnim 的动画类型
        card = 1,
        //地图词条
        hpUp = 4
    }
}
