namespace JiangHu
{
    /// <summary>
    /// ExpeditionBattleReq, GetExpeditionAwardReq 请求: 远征下标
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
