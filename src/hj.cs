namespace JiangHu
{
    /// <summary>
    /// TeachingEndReq 请求: 教学结束的梦境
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
