/*
 * Immutable carrier for three request values of any types, GundamId, SlotId and Position, set in
 * the constructor and exposed through get-only properties.
 */
namespace JiangHu
{
    /// <summary>
    /// GundamEquipTakeOnReq 请求: 机甲, 背包格子, 装备位置
    /// </summary>
    public class RequestParams<T1, T2, T3>
    {
        public RequestParams(T1 _GundamId, T2 _SlotId, T3 _Position)
        {
            GundamId = _GundamId;
            SlotId = _SlotId;
            Position = _Position;
        }

        public T1 GundamId { get; }
        public T2 SlotId { get; }
        public T3 Position { get; }
    }
}
