namespace JiangHu
{
    /// <summary>
    /// UnequipWeaponReq, UpgradeHeroStarReq 请求: 武侠
    /// </summary>
    public class hl<T>
    {
        public hl(T _HeroId)
        {
            HeroId = _HeroId;
        }

        public T HeroId { get; }
    }
}
