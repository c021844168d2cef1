namespace JiangHu
{
    /// <summary>
    /// Request body of FetchVipGiftReq: the vip level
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
