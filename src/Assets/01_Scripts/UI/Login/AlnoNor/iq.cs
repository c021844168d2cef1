namespace JiangHu
{
    /// <summary>
    /// Request body of GundamEquipTakeOnReq: the gundam, the bag slot and the position
    /// </summary>
    public class iq<T1, T2, T3>
    {
        public iq(T1 _GundamId, T2 _SlotId, T3 _Position)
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
