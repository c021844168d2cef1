/*
 * Gives a goods slot everything it draws: a name, an icon sprite, a background index and a count
 * given as text.
 */
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 可以显示在物品格子上的东西
    /// </summary>
    public interface IGoodUI
    {
        string GetGoodName();

        Sprite GetHeroIcon();

        int GetBgIndex();

        string GetGoodNum();
    }
}
