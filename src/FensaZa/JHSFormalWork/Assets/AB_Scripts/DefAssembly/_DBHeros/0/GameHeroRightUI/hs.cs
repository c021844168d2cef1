namespace JiangHu
{
    /// <summary>
    /// Request body of FetchStoryAwardReq: the story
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
