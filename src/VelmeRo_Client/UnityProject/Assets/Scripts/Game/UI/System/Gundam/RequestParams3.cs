namespace JiangHu
{
    /// <summary>
    /// Request body of GundamEquipTakeOnReq, as iq: the gundam, the bag slot and the position
    /// </summary>
    public class RequestParams<T1, T2, T3> : iq<T1, T2, T3>
    {
        public RequestParams(T1 _GundamId, T2 _SlotId, T3 _Position) : base(_GundamId, _SlotId, _Position)
        {
        }
    }
}
