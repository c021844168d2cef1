using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 文字描边 (an outline drawn all round the text; effectColor and enabled come from Shadow)
    /// </summary>
    public class BoxOutline : Shadow
    {
    }
}
