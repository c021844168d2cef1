/*
 * Five build kinds numbered 0 to 4 in declared order, so Dev is the default.
 */
namespace JiangHu
{
    /// <summary>
    /// 游戏版本类型
    /// </summary>
    public enum eGameType
    {
        Dev = 0,
        Release,
        Test,
        Local,
        Version
    }
}
