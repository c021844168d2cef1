namespace JiangHu
{
    /// <summary>
    /// Request body of SetTeamReq: all the teams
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
