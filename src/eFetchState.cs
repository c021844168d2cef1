/*
 * Three fetch states numbered 0 to 2, so default(eFetchState) is unEnough.
 */
namespace JiangHu
{
    /// <summary>
    /// vip礼包领取状态
    /// </summary>
    public enum eFetchState
    {
        unEnough = 0,
        unFetch = 1,
        Fetch = 2
    }
}
