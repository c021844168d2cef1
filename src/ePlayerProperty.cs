/*
 * Hero properties numbered 1 to 9. No member is 0, so default(ePlayerProperty) matches none of
 * them.
 */
namespace JiangHu
{
    /// <summary>
    /// 武侠属性
    /// </summary>
    public enum ePlayerProperty
    {
        Hp = 1,
        Ap = 2,
        Atk = 3,
        Mp = 4,
        Food = 5,
        Gold = 6,
        Def = 7,
        SkillLevel = 8,
        CardLevel = 9
    }
}
