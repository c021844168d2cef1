namespace JiangHu
{
    /// <summary>
    /// Request body of FetchAchieveAwardReq and FetchDreamlandAwardReq: the award to fetch
    /// </summary>
    public class hk<T>
    {
        public hk(T _Id)
        {
            Id = _Id;
        }

        public T Id { get; }
    }
}
