namespace JiangHu
{
    /// <summary>
    /// Request body of WeaponUpgradeReq and WeaponFixReq: the weapon
    /// </summary>
    public class il<T>
    {
        public il(T _WeaponId)
        {
            WeaponId = _WeaponId;
        }

        public T WeaponId { get; }
    }
}
