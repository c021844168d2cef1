namespace JiangHu
{
    /// <summary>
    /// Request body of SetHeadIdReq: the hero whose icon becomes the head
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
