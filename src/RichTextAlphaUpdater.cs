/*
 * Scales the alpha of each hex color tag in a Text's rich text by the Text's own alpha. It always
 * rewrites from the text last set by other code, so repeated calls do not compound.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 富文本透明度: <color=#..> 标签的透明度乘上 Text 的透明度(否则渐隐时不变)
    /// </summary>
    public class RichTextAlphaUpdater : MonoBehaviour
    {
        static readonly Regex colorTag = new Regex("<color=#([0-9A-Fa-f]{6})([0-9A-Fa-f]{2})?>");

        Text tex;
        //最初的文字
        string baseStr;
        //最后一次写入的文字
        string lastStr;

        public void CheckTexFade()
        {
            if (tex == null)
            {
                tex = GetComponent<Text>();
                if (tex == null) { return; }
            }
            // Text that differs from what this method wrote last is treated as new input and
            // becomes the base. Otherwise the old base is reused, so tag alphas never shrink
            // twice.
            if (tex.text != lastStr)
            {
                baseStr = tex.text;
            }
            float fade = Mathf.Clamp01(tex.color.a);
            lastStr = colorTag.Replace(baseStr, _Match =>
            {
                int alpha = 255;
                if (_Match.Groups[2].Success)
                {
                    alpha = int.Parse(_Match.Groups[2].Value, NumberStyles.HexNumber);
                }
                // Example: #FFFFFF with text alpha 0.5 gives 255 * 0.5 = 127.5, rounded to 128,
                // which is written as #FFFFFF80. A tag without alpha counts as FF.
                alpha = Mathf.RoundToInt(alpha * fade);
                return "<color=#" + _Match.Groups[1].Value + alpha.ToString("X2") + ">";
            });
            tex.text = lastStr;
        }
    }
}
