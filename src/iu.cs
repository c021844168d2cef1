namespace JiangHu
{
    /// <summary>
    /// RefreshEquipReq 请求: 装备所在(1 背包, 2 机甲), 格子或位置, 机甲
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
