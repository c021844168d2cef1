namespace JiangHu
{
    /// <summary>
    /// ExpeditionShopBuyReq, ArenaShopBuyReq 请求: 商品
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
