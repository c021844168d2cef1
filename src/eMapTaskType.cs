namespace JiangHu
{
    /// <summary>
    /// 梦境任务类型
    /// </summary>
    public enum eMapTaskType
    {
        None = 0,
        /// <summary>
        /// HeTong is the only task type; None 0 means no task.
        /// </summary>
        HeTong = 1
    }
}
