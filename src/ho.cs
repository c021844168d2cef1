namespace JiangHu
{
    /// <summary>
    /// BuyReelReq 请求: 商品类型, 第几档(1 或 2)
    /// </summary>
    public class ho<T1, T2>
    {
        public ho(T1 _Type, T2 _Index)
        {
            Type = _Type;
            Index = _Index;
        }

        public T1 Type { get; }
        public T2 Index { get; }
    }
}
