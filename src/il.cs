namespace JiangHu
{
    /// <summary>
    /// WeaponUpgradeReq, WeaponFixReq 请求: 神兵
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
