namespace JiangHu
{
    /// <summary>
    /// ActiveMeridianReq 请求: 武侠, 经脉下标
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
