namespace JiangHu
{
    /// <summary>
    /// ShopBuyReq 请求: 商店, 商品(下标或模板id), 数量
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
