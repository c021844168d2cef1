namespace JiangHu
{
    /// <summary>
    /// 非卡牌的战斗物 (宠物, 阵法, 反制) shown as a card
    /// </summary>
    public interface IOtherCard
    {
        int GetTId();

        int GetStar();

        int GetNum();
    }
}
