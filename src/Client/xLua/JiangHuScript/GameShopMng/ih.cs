namespace JiangHu
{
    /// <summary>
    /// Request body of ShopBuyReq: the shop, the goods (index or template id) and the number
    /// </summary>
    public class ih<T1, T2, T3>
    {
        public ih(T1 _ShopType, T2 _Id, T3 _Num)
        {
            ShopType = _ShopType;
            Id = _Id;
            Num = _Num;
        }

        public T1 ShopType { get; }
        public T2 Id { get; }
        public T3 Num { get; }
    }
}
