namespace JiangHu
{
    /// <summary>
    /// Request body of UpgradeCardStarReq: the card to upgrade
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
