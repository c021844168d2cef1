namespace JiangHu
{
    /// <summary>
    /// SetHeadIdReq 请求: 用作头像的武侠
    /// </summary>
    public class hx<T>
    {
        public hx(T _HeadId)
        {
            HeadId = _HeadId;
        }

        public T HeadId { get; }
    }
}
