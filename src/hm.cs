namespace JiangHu
{
    /// <summary>
    /// SetTeamReq 请求: 所有队伍
    /// </summary>
    public class hm<T>
    {
        public hm(T _Teams)
        {
            Teams = _Teams;
        }

        public T Teams { get; }
    }
}
