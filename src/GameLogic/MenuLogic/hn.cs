namespace JiangHu
{
    /// <summary>
    /// Request body of DrawReq: draw type, cost type and the position drawn
    /// </summary>
    public class hn<T1, T2, T3>
    {
        public hn(T1 _Type, T2 _CostType, T3 _Index)
        {
            Type = _Type;
            CostType = _CostType;
            Index = _Index;
        }

        public T1 Type { get; }
        public T2 CostType { get; }
        public T3 Index { get; }
    }
}
