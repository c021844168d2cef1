namespace JiangHu
{
    /// <summary>
    /// FetchAchieveAwardReq, FetchDreamlandAwardReq 请求: 要领取的奖励
    /// </summary>
    public class hk<T>
    {
        public hk(T _Id)
        {
            Id = _Id;
        }

        public T Id { get; }
    }
}
