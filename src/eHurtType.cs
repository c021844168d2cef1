/*
 * Damage kinds run from None 0 to YuanSu 7. All is plainly 1, not a combination of flags.
 */
namespace JiangHu
{
    /// <summary>
    /// 伤害类型
    /// </summary>
    public enum eHurtType
    {
        None = 0,
        All = 1,
        Normal = 2,
        Ice = 3,
        Fire = 4,
        Drug = 5,
        Ptr = 6,
        YuanSu = 7
    }
}
