/*
 * Popup modes: None is 0, then EnterAnim 1, CloseUpdate 2 and NoMask 3.
 */
namespace JiangHu
{
    /// <summary>
    /// 弹窗方式
    /// </summary>
    public enum ePopupType
    {
        None = 0,
        EnterAnim,
        CloseUpdate,
        NoMask
    }
}
