namespace JiangHu
{
    /// <summary>
    /// DefeatBossReq 请求: 见过的BOSS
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
