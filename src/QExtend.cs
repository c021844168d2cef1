/*
 * Extension helpers for UGUI: click listeners with or without the click sound, recursive
 * collection of components under a transform, and a forced layout rebuild. The file also covers
 * rich-text color and size wrapping, color-to-hex conversion in both directions, and removal of
 * color tags. The methods share no state; each works only on its arguments.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// UI扩展类
    /// </summary>
    public static class QExtend
    {
        #region Button添加音效的事件
        /// <summary>
        /// 添加音效的点击事件
        /// </summary>
        public static void AddEventOnBtnHaveSound(this Button _Btn,
                                                  UnityEngine.Events.UnityAction _Action)
        {
            _Btn.onClick.AddListener(() =>
            {
                // The sound plays first on every click, even when _Action is null.
                MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.comomn_Click, 1);
                if (_Action != null)
                {
                    _Action();
                }
            });
        }

        /// <summary>
        /// 添加无音效的点击事件
        /// </summary>
        public static void AddEventOnBtnNoSound(this Button _Btn,
                                                  UnityEngine.Events.UnityAction _Action)
        {
            _Btn.onClick.AddListener(_Action);
        }
        #endregion

        #region 获取子物体携带的Graphic
        /// <summary>
        /// 子物体携带的Graphic
        /// </summary>
        public static void GetGraphics(this Transform _Go, List<Graphic> _List)
        {
            // Graphic derives from MonoBehaviour, so GetCom can collect it.
            GetCom(_Go, _List);
        }

        /// <summary>
        /// 获取携带的自定义脚本,起添加UIRect的作用
        /// </summary>
        public static void GetCom<T>(this Transform _Go, List<T> _List) where T : MonoBehaviour
        {
            // The walk is depth-first: each child's subtree is collected before the child itself,
            // and the root _Go is never added. Contains keeps a component out if it is already in
            // the list, including from an earlier call that used the same list.
            if (_Go.childCount <= 0) { return; }
            int length = _Go.childCount;
            Transform trans = null;
            for (int i = 0; i < length; i++)
            {
                trans = _Go.GetChild(i);
                GetCom(trans, _List);

                T t = trans.GetComponent<T>();
                if (t != null && !_List.Contains(t))
                {
                    _List.Add(t);
                }
            }
        }
        #endregion

        #region 强制更新UI的大小
        /// <summary>
        /// 强制更新UI的大小
        /// </summary>
        public static void ForceRebuildLayoutImmediate(this RectTransform _Rect)
        {
            Vector3 v = _Rect.localScale;
            // The layout is rebuilt once at scale 1.01, then again after the original scale is
            // restored, so the final result matches the original scale.
            _Rect.localScale = Vector3.one * 1.01f;
            LayoutRebuilder.ForceRebuildLayoutImmediate(_Rect);
            _Rect.localScale = v;
            LayoutRebuilder.ForceRebuildLayoutImmediate(_Rect);
        }
        #endregion

        #region 文字颜色处理
        /// <summary>
        /// 富文本改变颜色
        /// </summary>
        /// <param name="_Info">_Info.</param>
        /// <param name="_Color">_Color.</param>
        public static string ChangeStrColor(this string _Info, string _Color)
        {
            // The color string is inserted as given. For example, "5" with "#FF0000" gives
            // "<color=#FF0000>5</color>".
            string str = "<color=" + _Color + ">" + _Info + "</color>";
            return str;
        }

        /// <summary>
        ///  富文本改变颜色,并且改变字体大小
        /// </summary>
        /// <param name="_Info">_Info.</param>
        /// <param name="_Color">_Color.</param>
        /// <param name="_Size">_Size.</param>
        public static string ChangeStrColor(this string _Info, string _Color, int _Size)
        {
            string str = "<color=" + _Color + ">" + _Info + "</color>";
            // The size tag wraps the color tag, giving "<size=20><color=...>x</color></size>" for
            // size 20.
            str = ChangeSize(str, _Size);
            return str;
        }

        /// <summary>
        /// 富文本改变颜色
        /// </summary>
        /// <param name="_Info">_Info.</param>
        /// <param name="_Color">_Color.</param>
        public static string ChangeStrColor(this int _Info, string _Color)
        {
            return ChangeStrColor(_Info.ToString(), _Color);
        }

        /// <summary>
        /// 改变字体大小
        /// </summary>
        public static string ChangeSize(this string _Str, int _Size)
        {
            return "<size=" + _Size + ">" + _Str + "</size>";
        }

        public static string ColorToHex(this Color color)
        {
            int r = Mathf.RoundToInt(color.r * 255f);
            int g = Mathf.RoundToInt(color.g * 255f);
            int b = Mathf.RoundToInt(color.b * 255f);
            int a = Mathf.RoundToInt(color.a * 255f);
            // The result is RRGGBBAA with no '#'. Opaque red (1,0,0,1) gives "FF0000FF".
            string hex = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", r, g, b, a);
            return hex;
        }

        public static Color HexToColor(this string hex)
        {
            //删除"#"
            hex = hex.Substring(1);
            // The first character is dropped without checking it, then exactly eight hex digits
            // are read as RRGGBBAA. For example, "#FF000080" gives red with alpha 128/255, about
            // 0.5.
            byte br = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            byte bg = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            byte bb = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            byte cc = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);

            float r = br / 255f;
            float g = bg / 255f;
            float b = bb / 255f;
            float a = cc / 255f;
            return new Color(r, g, b, a);
        }

        /// <summary>
        /// 去除富文本
        /// </summary>
        public static string RemoveRichColor(this string hex)
        {
            var str = hex;
            string mPattern = "<color.*?</color>";
            // The non-greedy pattern matches each span from "<color" to the nearest "</color>".
            MatchCollection mc = Regex.Matches(hex, mPattern);
            foreach (var var in mc)
            {
                string infoColor = var.ToString();
                int len = infoColor.Length;
                int start = infoColor.IndexOf('>') + 1;
                // Keeps the text between the first '>' and the trailing 8-character "</color>".
                // For "<color=#FF0000>Hi</color>", len is 25 and start is 15, which yields "Hi".
                string strNoColor = infoColor.Substring(start, len - start - 8);
                str = str.Replace(infoColor, strNoColor);
            }
            return str;
        }
        #endregion
    }
}
