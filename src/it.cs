namespace JiangHu
{
    /// <summary>
    /// GundamEquipTakeOffReq, EquipLevelUpgradeReq 请求: 机甲, 装备位置
    /// </summary>
    public class it<T1, T2>
    {
        public it(T1 _GundamId, T2 _Position)
        {
            GundamId = _GundamId;
            Position = _Position;
        }

        public T1 GundamId { get; }
        public T2 Position { get; }
    }
}
