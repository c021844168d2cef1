using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 文字四周描边(effectColor, enabled 来自 Shadow)
    /// </summary>
    public class BoxOutline : Shadow
    {
    }
}
