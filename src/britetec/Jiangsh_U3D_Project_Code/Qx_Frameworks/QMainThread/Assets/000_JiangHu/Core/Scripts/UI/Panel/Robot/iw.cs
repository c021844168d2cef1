namespace JiangHu
{
    /// <summary>
    /// Request body of ExpeditionShopBuyReq and ArenaShopBuyReq: the goods
    /// </summary>
    public class iw<T>
    {
        public iw(T _Id)
        {
            Id = _Id;
        }

        public T Id { get; }
    }
}
