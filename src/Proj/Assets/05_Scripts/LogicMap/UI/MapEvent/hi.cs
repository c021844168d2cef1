namespace JiangHu
{
    /// <summary>
    /// Request body of FinishHeTongReq: the card and the equip joined
    /// </summary>
    public class hi<T1, T2>
    {
        public hi(T1 _CardId, T2 _EquipId)
        {
            CardId = _CardId;
            EquipId = _EquipId;
        }

        public T1 CardId { get; }
        public T2 EquipId { get; }
    }
}
