/*
 * Max equals 5, the count of the members declared before it.
 */
namespace JiangHu
{
    /// <summary>
    /// 背包页签
    /// </summary>
    public enum eBagType
    {
        Item,
        Hero,
        Card,
        Drug,
        Weapon,
        Max
    }
}
