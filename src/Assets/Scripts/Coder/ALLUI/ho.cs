namespace JiangHu
{
    /// <summary>
    /// Request body of BuyReelReq: the goods type and which offer (1 or 2)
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
