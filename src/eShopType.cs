/*
 * Four shop kinds numbered 0 to 3, so Map is the default.
 */
namespace JiangHu
{
    /// <summary>
    /// 商店类型
    /// </summary>
    public enum eShopType
    {
        Map,
        Mystery,
        Card,
        Hero
    }
}
