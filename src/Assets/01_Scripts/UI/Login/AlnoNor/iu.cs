namespace JiangHu
{
    /// <summary>
    /// Request body of RefreshEquipReq: where the equip is (1 bag, 2 gundam), its slot or position, the gundam
    /// </summary>
    public class iu<T1, T2, T3>
    {
        public iu(T1 _Type, T2 _Index, T3 _GundamId)
        {
            Type = _Type;
            Index = _Index;
            GundamId = _GundamId;
        }

        public T1 Type { get; }
        public T2 Index { get; }
        public T3 GundamId { get; }
    }
}
