/*
 * Immutable carrier for four request values of any types: GundamId, Type, HeroType and HeroId. It
 * shares its name with the three-value form and is told apart from it by the number of type
 * parameters.
 */
namespace JiangHu
{
    /// <summary>
    /// SetGundamHeroReq 请求: 机甲, 座位类型, 武侠类型, 武侠
    /// </summary>
    public class RequestParams<T1, T2, T3, T4>
    {
        public RequestParams(T1 _GundamId, T2 _Type, T3 _HeroType, T4 _HeroId)
        {
            GundamId = _GundamId;
            Type = _Type;
            HeroType = _HeroType;
            HeroId = _HeroId;
        }

        public T1 GundamId { get; }
        public T2 Type { get; }
        public T3 HeroType { get; }
        public T4 HeroId { get; }
    }
}
