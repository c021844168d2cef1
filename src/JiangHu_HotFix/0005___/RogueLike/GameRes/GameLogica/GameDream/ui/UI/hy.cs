namespace JiangHu
{
    /// <summary>
    /// Request body of SetNameReq: the new name
    /// </summary>
    public class hy<T>
    {
        public hy(T _Name)
        {
            Name = _Name;
        }

        public T Name { get; }
    }
}
