/*
 * Systems: None is 0, Arena 1 and Expedition 2. eRobotShopType orders these two the other way
 * round, with Expedition 0.
 */
namespace JiangHu
{
    /// <summary>
    /// 噩梦系统
    /// </summary>
    public enum eRobotSys
    {
        None = 0,
        Arena = 1,
        Expedition = 2
    }
}
