/*
 * Meridian kinds: None is 0, then Ren 1, Du 2 and Lase 3.
 */
namespace JiangHu
{
    /// <summary>
    /// 经脉类型
    /// </summary>
    public enum eHeroMaiType
    {
        None = 0,
        Ren = 1,
        Du = 2,
        Lase = 3
    }
}
