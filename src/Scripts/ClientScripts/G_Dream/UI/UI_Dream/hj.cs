namespace JiangHu
{
    /// <summary>
    /// Request body of TeachingEndReq: the dreamland whose teaching ended
    /// </summary>
    public class hj<T>
    {
        public hj(T _Dreamland)
        {
            Dreamland = _Dreamland;
        }

        public T Dreamland { get; }
    }
}
