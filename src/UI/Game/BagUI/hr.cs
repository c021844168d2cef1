namespace JiangHu
{
    /// <summary>
    /// Request body of UseItemReq: the item's template id
    /// </summary>
    public class hr<T>
    {
        public hr(T _Tid)
        {
            Tid = _Tid;
        }

        public T Tid { get; }
    }
}
