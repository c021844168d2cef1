namespace JiangHu
{
    /// <summary>
    /// FetchStoryAwardReq 请求: 剧情
    /// </summary>
    public class hs<T>
    {
        public hs(T _StoryId)
        {
            StoryId = _StoryId;
        }

        public T StoryId { get; }
    }
}
