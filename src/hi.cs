namespace JiangHu
{
    /// <summary>
    /// FinishHeTongReq 请求: 合在一起的卡牌和装备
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
