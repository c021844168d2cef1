/*
 * Atk and Skill are aliases sharing the values of Attack and SkillNormal. None is -1, which is
 * outside any array index.
 */
namespace JiangHu
{
    /// <summary>
    /// 人物动作: 值 = QSpinePeopleCtr.animArray 下标
    /// </summary>
    public enum eAnimState
    {
        None = -1,
        Standby = 0,
        Attack = 1,
        Atk = Attack,
        Attacked = 2,
        SkillNormal = 3,
        Skill = SkillNormal,
        SkillNext = 4,
        Move = 5,
        Dead = 6,
        Stun = 7,
        Buff = 8
    }
}
