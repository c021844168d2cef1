namespace JiangHu
{
    /// <summary>
    /// GundamEquipTakeOnReq 请求, 同 iq: 机甲, 背包格子, 装备位置
    /// </summary>
    public class RequestParams<T1, T2, T3> : iq<T1, T2, T3>
    {
        public RequestParams(T1 _GundamId, T2 _SlotId, T3 _Position) : base(_GundamId, _SlotId, _Position)
        {
        }
    }
}
