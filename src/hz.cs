namespace JiangHu
{
    /// <summary>
    /// RefreshSteleReq 请求: 石碑下标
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
