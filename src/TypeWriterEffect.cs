/*
 * Types out a UGUI Text character by character. FindRichText rewrites the text so every character
 * sits in its own 26-character color tag with alpha 00. The FadeText coroutine then raises each
 * tag's alpha digits in steps, pausing after punctuation. Existing color tags in the input are
 * parsed by GetInfo into a TypeHelp, so characters inside them keep their RGB. EndAnim stops the
 * coroutine and puts back the original content, and the finish callback runs at most once. DoText
 * is the entry point and reuses one component per Text.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// UGUI字打印效果(打字机)
    /// </summary>
    public class TypeWriterEffect : MonoBehaviour
    {
        private Action delFinsh = null;
        private Text texInfo = null;
        /// <summary>
        /// Set to true only after the coroutine has passed its first frame. DialogUICtr reads it to
        /// decide whether a click completes the text.
        /// </summary>
        public bool isPlaying = false;
        private string content = string.Empty;
        private BoxOutline outline = null;
        private Coroutine _fade = null;

        /// <summary>
        /// FadeText pauses 0.2s after characters in strInfo1 and 0.1s after those in strInfo2. Only
        /// single characters are compared against these lists.
        /// </summary>
        private List<string> strInfo1 = new List<string>() { "：", "。", "！", "！”", "。”" };
        private List<string> strInfo2 = new List<string>() { "，" };
        /// <summary>
        /// Alpha steps that each character goes through, 15ms apart.
        /// </summary>
        private List<int> info = new List<int>() { 80, 160, 255 };

        /// <summary>
        /// 开始
        /// </summary>
        public void StartAnim(Text _Tex, string _Content, Action _DelFinsh)
        {
            delFinsh = _DelFinsh;
            texInfo = _Tex;
            outline = texInfo.GetComponent<BoxOutline>();
            content = _Content;
            // delFinsh is assigned before EndAnim, and EndAnim() without true never calls it, so
            // stopping the old run does not fire the new callback.
            EndAnim();

            string str = FindRichText(_Content);
            texInfo.text = str;
            if (outline != null)
            {
                // The outline is disabled while typing and re-enabled by EndAnim.
                outline.enabled = false;
            }
            _fade = StartCoroutine(FadeText(str));
        }

        /// <summary>
        /// 结束
        /// </summary>
        public void EndAnim(bool _Finsh = false)
        {
            if (outline != null)
            {
                outline.enabled = true;
            }
            if (_fade != null) { StopCoroutine(_fade); }
            isPlaying = false;

            texInfo.text = content;
            if (_Finsh && delFinsh != null)
            {
                delFinsh();
                delFinsh = null;
            }
        }

        /// <summary>
        /// 浮动效果
        /// </summary>
        private IEnumerator FadeText(string text)
        {
            // Waits one frame before typing starts; isPlaying stays false until then.
            yield return 0;
            isPlaying = true;

            // Each character occupies a 26-char block: "<color=#" (0-7), RRGGBB (8-13), alpha
            // (14-15), ">" (16), the character (17) and "</color>" (18-25). So n*26+14 is the
            // first alpha digit of character n.
            int length = text.Length / 26;
            StringBuilder sb = new StringBuilder(text);
            int i = 0;
            string info = string.Empty;
            for (int n = 0; n < length; n++)
            {
                for (int j = 0; j < this.info.Count; j++)
                {
                    i = this.info[j];
                    // For example, alpha 160 becomes 'A','0', since 160/16 is 10 and 160%16 is 0.
                    sb[n * 26 + 14] = NIBBLE_TO_HEX[i / 16];
                    sb[n * 26 + 15] = NIBBLE_TO_HEX[i % 16];

                    texInfo.text = sb.ToString();
                    yield return new WaitForSeconds(0.015f);
                }
                // Position 17 of the block is the character itself, checked here for a punctuation
                // pause.
                info = sb[n * 26 + 17].ToString();
                if (strInfo1.Contains(info))
                {
                    yield return new WaitForSeconds(0.2f);
                }
                else if (strInfo2.Contains(info))
                {
                    yield return new WaitForSeconds(0.1f);
                }
            }
            // Restores the original content, so the final text carries the caller's tags rather
            // than the per-character ones.
            texInfo.text = content;
            if (delFinsh != null) { delFinsh(); }
            delFinsh = null;
            _fade = null;
            isPlaying = false;
        }

        /// <summary>
        /// 查找富文本
        /// </summary>
        /// <returns>The rich text.</returns>
        /// <param name="_Str">String.</param>
        public string FindRichText(string _Str)
        {
            string str = _Str;
            int index = _Str.IndexOf("<color=#");
            if (index != -1)
            {
                // Positions in TypeHelp refer to realInfo, the string with tags removed, so index
                // i below lines up with str[i].
                TypeHelp xg = GetInfo(_Str);
                str = xg.realInfo;
                int length = str.Length;

                StringBuilder sb = new StringBuilder(length * 26);
                Color32 color = texInfo.color;
                for (int i = 0; i < length; i++)
                {
                    sb.Append("<color=#");
                    index = xg.LoadingRich(i);
                    if (index != -1)
                    {
                        // GetRichInfo drops the tag's alpha pair and leaves RRGGBB; appending 00
                        // then makes the character invisible. The block stays 26 characters, as in
                        // the plain case.
                        string info = xg.GetRichInfo(index) + "00>";
                        sb.Append(info);
                    }
                    else
                    {
                        // Characters outside any tag take the Text's own color as two hex digits
                        // per channel; for example, r=200 gives 'C','8'.
                        sb.Append(NIBBLE_TO_HEX[color.r >> 4]);
                        sb.Append(NIBBLE_TO_HEX[color.r & 0x0F]);
                        sb.Append(NIBBLE_TO_HEX[color.g >> 4]);
                        sb.Append(NIBBLE_TO_HEX[color.g & 0x0F]);
                        sb.Append(NIBBLE_TO_HEX[color.b >> 4]);
                        sb.Append(NIBBLE_TO_HEX[color.b & 0x0F]);
                        sb.Append("00>");
                    }
                    sb.Append(str[i]);
                    sb.Append("</color>");
                }
                str = sb.ToString();
            }
            else
            {
                int length = _Str.Length;
                StringBuilder sb = new StringBuilder(length * 26);
                Color32 color = texInfo.color;
                for (int i = 0; i < length; i++)
                {
                    sb.Append("<color=#");
                    sb.Append(NIBBLE_TO_HEX[color.r >> 4]);
                    sb.Append(NIBBLE_TO_HEX[color.r & 0x0F]);
                    sb.Append(NIBBLE_TO_HEX[color.g >> 4]);
                    sb.Append(NIBBLE_TO_HEX[color.g & 0x0F]);
                    sb.Append(NIBBLE_TO_HEX[color.b >> 4]);
                    sb.Append(NIBBLE_TO_HEX[color.b & 0x0F]);
                    sb.Append("00>");
                    sb.Append(_Str[i]);
                    sb.Append("</color>");
                }
                str = sb.ToString();
            }

            return str;
        }

        /// <summary>
        /// 播放文字效果
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="_Tex">Tex.</param>
        /// <param name="_Content">Content.</param>
        /// <param name="_DelFinsh">Del finsh.</param>
        public static TypeWriterEffect DoText(Text _Tex, string _Content, Action _DelFinsh = null)
        {
            TypeWriterEffect type = _Tex.GetComponent<TypeWriterEffect>();

            if (type == null)
            {
                type = _Tex.gameObject.AddComponent<TypeWriterEffect>();
            }
            type.StartAnim(_Tex, _Content, _DelFinsh);

            return type;
        }

        /// <summary>
        /// Maps 0-15 to uppercase hex digits.
        /// </summary>
        private static readonly char[] NIBBLE_TO_HEX = new char[]
        {
            '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'
        };

        public class TypeHelp
        {
            public List<int> startIndex = null;
            public List<int> endIndex = null;
            public List<string> richColor = null;
            public string realInfo = null;

            public TypeHelp()
            {
                startIndex = new List<int>();
                endIndex = new List<int>();
                richColor = new List<string>();
            }

            /// <summary>
            /// Returns the first tag whose [start, end) range holds _Index, or -1 if none does.
            /// </summary>
            public int LoadingRich(int _Index)
            {
                int index = -1;
                bool isLoading = false;
                for (int i = 0; i < startIndex.Count; i++)
                {
                    isLoading = (startIndex[i] <= _Index && _Index < endIndex[i]);
                    if (isLoading)
                    {
                        index = i;
                        break;
                    }
                }
                return index;
            }

            public string GetRichInfo(int _Index)
            {
                string str = richColor[_Index];
                // Drops the last two characters of the stored RRGGBBAA value.
                return str.Substring(0, str.Length - 2);
            }
        }

        public static TypeHelp GetInfo(string _Str)
        {
            int index = _Str.IndexOf("<color=#");
            if (index != -1)
            {
                TypeHelp xg = new TypeHelp();
                int startIndex = index;
                int endIndex = index;
                string color = string.Empty;
                string realtext = string.Empty;
                // Each pass strips the first remaining tag, so positions recorded earlier stay
                // valid for the final string. The last pass finds no tag and appends -1, -1 and an
                // empty color; LoadingRich never matches that range.
                while (startIndex != -1)
                {
                    realtext = GetInfo(_Str, out startIndex, out endIndex, out color);
                    xg.startIndex.Add(startIndex);
                    xg.endIndex.Add(endIndex);
                    xg.richColor.Add(color);
                    _Str = realtext;
                }
                xg.realInfo = _Str;
                return xg;
            }
            // Returns null when there is no "<color=#" tag; FindRichText only calls this after
            // finding one.
            return null;
        }

        public static string GetInfo(string _Str, out int StartIndex, out int EndIndex, out string RichColor)
        {
            int indexColor = _Str.IndexOf("<color=#");
            if (indexColor != -1)
            {
                // Skipping 17 characters assumes an opening tag of "<color=#", eight hex digits
                // and ">". For example, "ab<color=#FF0000FF>cd</color>e" gives start 2, end 4 and
                // color "FF0000FF", and returns "abcde".
                int startIndex = indexColor + 17;
                // The closing tag taken is the first "</color>" in the string.
                int endIndex = _Str.IndexOf("</color>");
                int length = endIndex - startIndex;
                string IsRichInfo = _Str.Substring(startIndex, length);
                StartIndex = indexColor;
                EndIndex = indexColor + IsRichInfo.Length;
                RichColor = _Str.Substring(indexColor + 8, 8);
                _Str = _Str.Substring(0, indexColor) + IsRichInfo + _Str.Substring(endIndex + 8);
                return _Str;
            }
            else
            {
                StartIndex = -1;
                EndIndex = -1;
                RichColor = string.Empty;
                return _Str;
            }
        }
    }
}
