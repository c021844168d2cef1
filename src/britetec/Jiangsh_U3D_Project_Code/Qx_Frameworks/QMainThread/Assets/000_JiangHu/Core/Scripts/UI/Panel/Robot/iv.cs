namespace JiangHu
{
    /// <summary>
    /// Request body of EquipDecomposeReq: where the equip is (1 bag) and its slot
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
