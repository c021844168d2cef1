namespace JiangHu
{
    /// <summary>
    /// UpgradeCardStarReq 请求: 升星的卡牌
    /// </summary>
    public class hb<T>
    {
        public hb(T _CardId)
        {
            CardId = _CardId;
        }

        public T CardId { get; }
    }
}
