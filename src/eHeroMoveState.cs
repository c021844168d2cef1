/*
 * Four attack movement phases, numbered 0 to 3 in declared order.
 */
namespace JiangHu
{
    /// <summary>
    /// 攻击时的移动状态
    /// </summary>
    public enum eHeroMoveState
    {
        MoveForward,
        StartAttack,
        EndAttack,
        MoveBack
    }
}
