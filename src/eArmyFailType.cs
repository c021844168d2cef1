/*
 * Sus has the value 0, so a default-initialized value equals Sus.
 */
namespace JiangHu
{
    /// <summary>
    /// 布阵结果
    /// </summary>
    public enum eArmyFailType
    {
        Sus,
        SameHero,
        NoSameFaction
    }
}
