/*
 * Five kinds of value numbered 1 to 5. No member is 0, so the default value has no name.
 */
namespace JiangHu
{
    /// <summary>
    /// 卡牌右侧显示的数值类型(名字即图标名)
    /// </summary>
    public enum eCardRightType
    {
        damage = 1,
        addHp = 2,
        addExtraHp = 3,
        addAp = 4,
        addMp = 5
    }
}
