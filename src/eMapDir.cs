/*
 * Four diagonal directions numbered 1 to 4, with None 0 for no direction.
 */
namespace JiangHu
{
    /// <summary>
    /// 地图格子的四个斜向
    /// </summary>
    public enum eMapDir
    {
        None = 0,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
