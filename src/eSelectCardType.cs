/*
 * Selection kinds are 0 to 7. None is -1, so it can never be a valid array index.
 */
namespace JiangHu
{
    /// <summary>
    /// 选牌类型: 值 = SelectCardUICtr.info 下标
    /// </summary>
    public enum eSelectCardType
    {
        None = -1,
        GiveUp = 0,
        Save = 1,
        Copy = 2,
        GiveupAndAdd = 3,
        AddPower = 4,
        Upgrade = 5,
        PlayCount = 6,
        RemoveCard = 7
    }
}
