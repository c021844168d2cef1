namespace JiangHu
{
    /// <summary>
    /// Request body of UnequipWeaponReq and UpgradeHeroStarReq: the hero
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
