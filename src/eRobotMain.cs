/*
 * Four help kinds, numbered 0 to 3 in declared order.
 */
namespace JiangHu
{
    /// <summary>
    /// 噩梦主界面的说明类型
    /// </summary>
    public enum eRobotMain
    {
        Power,
        MainHero,
        MinorHero,
        Ap
    }
}
