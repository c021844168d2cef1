/*
 * Equipment slots are numbered 1 to 5. WuQi, ZhenQi, BaoShi and DianXingShi are aliases that share
 * a slot's number, so WuQi equals Helmet.
 */
namespace JiangHu
{
    /// <summary>
    /// 装备位置: 值 = QLangeage.equipPosDesc 下标 + 1
    /// </summary>
    public enum eEquipPos
    {
        None = 0,
        Helmet = 1,
        WuQi = Helmet,
        Ornament = 2,
        Cloth = 3,
        ZhenQi = Cloth,
        BaoShi = Cloth,
        Glove = 4,
        Shoes = 5,
        DianXingShi = Shoes
    }
}
