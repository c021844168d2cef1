namespace JiangHu
{
    /// <summary>
    /// DrawReq 请求: 抽卡类型, 消耗类型, 抽的位置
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
