/*
 * Members take the implicit values 0 through 12 in declaration order, so reordering them changes
 * their numbers.
 */
namespace JiangHu
{
    /// <summary>
    /// 战斗中角色的特殊状态
    /// </summary>
    public enum eBattleSpecialType
    {
        IsRemoveType,
        EndRoundNow,
        NextNoUse,
        NoSkill,
        NpcReadDead,
        NpcReadRun,
        NoFire,
        NoIce,
        PtrHurt,
        SaveHandCard,
        SuckBlock,
        ThoseDouble,
        CanEscape
    }
}
