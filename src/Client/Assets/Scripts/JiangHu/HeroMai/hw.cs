namespace JiangHu
{
    /// <summary>
    /// Request body of ActiveMeridianReq: the hero and the meridian index
    /// </summary>
    public class hw<T1, T2>
    {
        public hw(T1 _HeroId, T2 _Index)
        {
            HeroId = _HeroId;
            Index = _Index;
        }

        public T1 HeroId { get; }
        public T2 Index { get; }
    }
}
