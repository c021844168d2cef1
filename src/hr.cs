namespace JiangHu
{
    /// <summary>
    /// UseItemReq 请求: 物品模板id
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
