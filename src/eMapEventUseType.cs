/*
 * Three cost kinds numbered 0 to 2, so None is the default.
 */
namespace JiangHu
{
    /// <summary>
    /// 事件选项的消耗类型
    /// </summary>
    public enum eMapEventUseType
    {
        None = 0,
        Gold = 1,
        Food = 2
    }
}
