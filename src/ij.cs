namespace JiangHu
{
    /// <summary>
    /// AppChargeReq 请求: 玩家, 平台, 渠道, 充值档位
    /// </summary>
    public class ij<T1, T2, T3, T4>
    {
        public ij(T1 _PlayerId, T2 _Platform, T3 _Channel, T4 _TopupId)
        {
            PlayerId = _PlayerId;
            Platform = _Platform;
            Channel = _Channel;
            TopupId = _TopupId;
        }

        public T1 PlayerId { get; }
        public T2 Platform { get; }
        public T3 Channel { get; }
        public T4 TopupId { get; }
    }
}
