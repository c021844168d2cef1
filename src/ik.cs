namespace JiangHu
{
    /// <summary>
    /// FetchVipGiftReq 请求: vip等级
    /// </summary>
    public class ik<T>
    {
        public ik(T _Level)
        {
            Level = _Level;
        }

        public T Level { get; }
    }
}
