/*
 * Three slot backgrounds numbered 1 to 3. No member is 0, so the default value has no name.
 */
namespace JiangHu
{
    /// <summary>
    /// 武侠格子背景(名字即图片名)
    /// </summary>
    public enum eHeroItemBgType
    {
        zhu = 1,
        ban = 2,
        xian = 3
    }
}
