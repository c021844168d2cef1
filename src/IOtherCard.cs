namespace JiangHu
{
    /// <summary>
    /// 以卡牌显示的非卡牌战斗物(宠物, 阵法, 反制)
    /// </summary>
    public interface IOtherCard
    {
        /// <summary>
        /// Template id; the star level and count go with it.
        /// </summary>
        int GetTId();

        int GetStar();

        int GetNum();
    }
}
