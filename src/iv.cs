namespace JiangHu
{
    /// <summary>
    /// EquipDecomposeReq 请求: 装备所在(1 背包), 格子
    /// </summary>
    public class iv<T1, T2>
    {
        public iv(T1 _Type, T2 _SlotId)
        {
            Type = _Type;
            SlotId = _SlotId;
        }

        public T1 Type { get; }
        public T2 SlotId { get; }
    }
}
