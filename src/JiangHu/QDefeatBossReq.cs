namespace JiangHu
{
    /// <summary>
    /// Request body of DefeatBossReq: the boss seen
    /// </summary>
    public class QDefeatBossReq<T>
    {
        public QDefeatBossReq(T _Id)
        {
            Id = _Id;
        }

        public T Id { get; }
    }
}
