/*
 * Effect variable kinds numbered 1 to 4, with None 0 as the default.
 */
namespace JiangHu
{
    /// <summary>
    /// 效果的变量类型
    /// </summary>
    public enum eVariType
    {
        None = 0,
        CardId = 1,
        CardType = 2,
        BuffId = 3,
        BuffType = 4
    }
}
