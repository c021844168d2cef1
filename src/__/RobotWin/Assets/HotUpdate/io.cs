namespace JiangHu
{
    /// <summary>
    /// Request body of ExpeditionBattleReq and GetExpeditionAwardReq: the expedition index
    /// </summary>
    public class io<T>
    {
        public io(T _Index)
        {
            Index = _Index;
        }

        public T Index { get; }
    }
}
