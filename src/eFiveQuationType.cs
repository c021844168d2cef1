/*
 * Quality grades run from White 1 to Orange 5, with None 0. eThreeQuationType Blue 1 plus 2 lands
 * on Blue 3 here.
 */
namespace JiangHu
{
    /// <summary>
    /// 五种品质
    /// </summary>
    public enum eFiveQuationType
    {
        None = 0,
        White = 1,
        Green = 2,
        Blue = 3,
        Purple = 4,
        Orange = 5
    }
}
