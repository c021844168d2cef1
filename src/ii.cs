namespace JiangHu
{
    /// <summary>
    /// FetchTaskReq 请求: 任务
    /// </summary>
    public class ii<T>
    {
        public ii(T _TaskId)
        {
            TaskId = _TaskId;
        }

        public T TaskId { get; }
    }
}
