namespace JiangHu
{
    /// <summary>
    /// SetNameReq 请求: 新名字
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
