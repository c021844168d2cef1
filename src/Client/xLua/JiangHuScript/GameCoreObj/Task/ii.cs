namespace JiangHu
{
    /// <summary>
    /// Request body of FetchTaskReq: the task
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
