namespace JiangHu
{
    /// <summary>
    /// Request body of RefreshSteleReq: the stele index
    /// </summary>
    public class hz<T>
    {
        public hz(T _Index)
        {
            Index = _Index;
        }

        public T Index { get; }
    }
}
