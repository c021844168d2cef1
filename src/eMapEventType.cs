/*
 * Event kinds are 1 to 19, with None 0. hospital and tent are lowercase aliases equal to Hospital
 * 10 and Tent 13.
 */
namespace JiangHu
{
    /// <summary>
    /// 地图事件类型: 值 = 模板表 event 的 id, 图标 QLangeage.eventTypeStr[值 - 1]
    /// </summary>
    public enum eMapEventType
    {
        None = 0,
        TreasureBox = 1,
        Stele = 2,
        BusinessPeople = 3,
        Altar = 4,
        Bonfire = 5,
        Corpse = 6,
        Oblivion = 7,
        ForgetWater = 8,
        Cave = 9,
        Hospital = 10,
        /// <summary>
        /// Enum.Parse is case-sensitive, and this alias lets "hospital" parse to the same value 10
        /// as "Hospital".
        /// </summary>
        hospital = Hospital,
        MysteryMan = 11,
        HeTong = 12,
        Tent = 13,
        tent = Tent,
        Fighting = 14,
        RangeHero = 15,
        MainHero = 16,
        Boss = 17,
        HuoBanTalk = 18,
        UserUpgrade = 19
    }
}
