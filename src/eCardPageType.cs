/*
 * Uses of the card page: None is 0, and the rest count up from NormalShow 1.
 */
namespace JiangHu
{
    /// <summary>
    /// 卡牌界面的用途
    /// </summary>
    public enum eCardPageType
    {
        None = 0,
        NormalShow,
        UpgradeLevel,
        RemoveCard,
        CopyCard,
        ChangeCard,
        AddPower
    }
}
