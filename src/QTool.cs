/*
 * Provides shared helpers for the game's UI and logic. The getters at the top find scene objects
 * by tag once, cache them in static fields, and set the canvas sort orders at that first lookup.
 * The random helpers use a supplied System.Random when one is given, so results can be seeded, and
 * otherwise fall back to UnityEngine.Random. The rest covers time and number formatting,
 * conversions between the faction and subtype enums, rich-text wrappers, delayed callbacks, file
 * MD5 and size, a recursive child search, and a banned-word check whose word list is loaded once
 * and kept.
 */
namespace JiangHu
{
    using DG.Tweening;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using UnityEngine;
    using UnityEngine.UI;
    using Random = System.Random;

    public static class QTool
    {
        /// <summary>
        /// These caches are filled by the getters below on their first call. Unity overloads == for
        /// UnityEngine.Object, so a cached object that has since been destroyed compares equal to
        /// null and is searched for again.
        /// </summary>
        private static Transform uiParent = null;
        private static UnityEngine.UI.CanvasScaler _root = null;
        private static Camera rootCamera = null;
        private static UnityEngine.UI.CanvasScaler scale = null;
        private static Transform maskRoot = null;
        private static Transform guideRoot = null;
        private static Camera maskCamera = null;
        private static List<string> noSuitNams = null;

        public static UnityEngine.Transform GetUIParent()
        {
            // If no object is tagged "uiParent", the cache stays null and null is returned, and
            // the next call searches again.
            if (null == uiParent)
            {
                GameObject uip = UnityEngine.GameObject.FindGameObjectWithTag("uiParent");
                if(null != uip)
                {
                    uiParent = uip.transform;
                }
            }
            return uiParent;
        }
        public static UnityEngine.UI.CanvasScaler GetRootScaler()
        {
            if (null == _root)
            {
                // Unlike GetUIParent, there is no null check here, so an object tagged "uiCanvas"
                // with a CanvasScaler must exist at the first call.
                _root = UnityEngine.GameObject.FindGameObjectWithTag("uiCanvas").GetComponent<UnityEngine.UI.CanvasScaler>();
                // The sort order is set only at the first lookup. The main canvas uses
                // CanvasSortOrder.UI, the mask canvas one below it and the guide canvas MaxSort,
                // so a higher value draws on top.
                _root.GetComponent<Canvas>().sortingOrder = CanvasSortOrder.UI;
            }

            return _root;
        }

        public static UnityEngine.Camera GetUICamera()
        {
            if (null == rootCamera)
            {
                rootCamera = UnityEngine.GameObject.FindGameObjectWithTag("uiCamera").GetComponent<Camera>();
            }
            return rootCamera;
        }

        public static float GetScaleInfo()
        {
            if (null == scale)
            {
                // FindObjectOfType returns any CanvasScaler in the scene, not necessarily the
                // tagged one cached in _root, and this cache is kept separately.
                scale = UnityEngine.Object.FindObjectOfType<UnityEngine.UI.CanvasScaler>();
            }
            return scale.referencePixelsPerUnit;
        }
        public static int GetSceneHeigth()
        {
            return Screen.height;
        }
        public static int GetSceneWidth()
        {
            return Screen.width;
        }
        public static UnityEngine.Transform GetMaskUIRoot()
        {
            if (null == maskRoot)
            {
                maskRoot = UnityEngine.GameObject.FindGameObjectWithTag("maskCanvas").transform;
                // UI - 1 keeps the mask canvas drawing beneath the main UI canvas.
                maskRoot.GetComponent<Canvas>().sortingOrder = CanvasSortOrder.UI - 1;
            }
            return maskRoot;
        }
        public static UnityEngine.Transform GetGuideUIRoot()
        {
            if(null == guideRoot)
            {
                guideRoot = UnityEngine.GameObject.FindGameObjectWithTag("GuideCanvas").transform;
                // ShowMaxFont depends on this MaxSort order to lift a transform above every other
                // canvas.
                guideRoot.GetComponent<Canvas>().sortingOrder = CanvasSortOrder.MaxSort;
            }
            return guideRoot;
        }
        public static UnityEngine.UI.CanvasScaler GetGuideScaler()
        {
            UnityEngine.UI.CanvasScaler scaler;
            // Only the root transform is cached, so GetComponent runs again on every call.
            scaler = QTool.GetGuideUIRoot().GetComponent<UnityEngine.UI.CanvasScaler>();

            return scaler;
        }

        /// <summary>
        /// 显示蒙板摄像头
        /// </summary>
        public static void ShowMaskCamera()
        {
            // Show and Hide toggle the camera's whole GameObject, which is found through the lazy
            // GetMaskCamera lookup.
            GameObject obj = GetMaskCamera().gameObject;
            obj.SetActive(true);
        }
        /// <summary>
        /// 关闭蒙版摄像头
        /// </summary>
        public static void HideMaskCamera()
        {
            GameObject obj = GetMaskCamera().gameObject;
            obj.SetActive(false);
        }
        /// <summary>
        /// 获取蒙版摄像头
        /// </summary>
        /// <returns></returns>
        public static Camera GetMaskCamera()
        {
            if(null == maskCamera)
            {
                maskCamera = GameObject.FindGameObjectWithTag("maskCamera").GetComponent<Camera>();
            }

            return maskCamera;
        }
        public static UnityEngine.GameObject GetNoneUIGo(string _Name)
        {
            // The prefab is loaded again on every call. Passing false as worldPositionStays keeps
            // the prefab's local position, rotation and scale under the UI parent.
            GameObject res = QLoad.LoadGo(eABType.CommonPrefab, "NoneUIGo");

            GameObject go = UnityEngine.Object.Instantiate(res, QTool.GetUIParent(), false);
            go.name = _Name;

            return go;
        }

        public static string GetPersistentPath()
        {
            return Application.persistentDataPath;
        }
        public static string GetStreamAttsetsPath()
        {
            return Application.streamingAssetsPath;
        }
        /// <summary>
        /// Returns a shuffled copy and leaves the input list unchanged. For [a,b,c], a goes in at
        /// 0, b at index 0 or 1, and c anywhere from 0 to 2.
        /// </summary>
        public static List<T> RandomSortList<T>(List<T> _ListT)
        {
            Random ran = new Random();

            List<T> newList = new List<T>();

            foreach (T item in _ListT)
            {
                // Next(Count + 1) yields 0..Count, so an item can also land after the current last
                // element.
                newList.Insert(ran.Next(newList.Count + 1), item);
            }

            return newList;
        }

        public static DateTime TranTime(long _Timer)
        {
            // _Timer is a count of seconds. It is added to the Unix epoch after that epoch is
            // converted through the machine's current time zone.
            var start = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            System.DateTime d = start.AddSeconds(_Timer);

            return d;
        }
        public static string TranTimeToStr(long _Timer)
        {
            DateTime d = TranTime(_Timer);
            // Pads month and day to two digits, so month 3 and day 5 come out as ".03.05" after
            // the year.
            return d.Year + "." + (d.Month < 10 ? "0" + d.Month : d.Month + "") + "." + (d.Day < 10 ? "0" + d.Day : d.Day + "");
        }
        public static string TranTimeSpawnToStr(long _Second)
        {
            int h, m, s;
            // For 3725 seconds: h = 1, m = (3725 - 3600) / 60 = 2, s = 5, giving "01:02:05". Hours
            // of 100 or more still print in full, since 125 / 10 = 12 and 125 % 10 = 5 give "125".
            h = (int)_Second / 3600;
            m = (int)(_Second - h * 3600) / 60;
            s = (int)_Second - h * 3600 - m * 60;
            string str = (h/10) + "" + h%10 + ":" + m/10 + "" + m%10 + ":" + s/10 + "" + s%10;
            return str;
        }

        public static Random GetRandom(long _Seed)
        {
            // The cast keeps only the low 32 bits of the long. The same seed always replays the
            // same sequence.
            int seed = (int)_Seed;

            return new System.Random(seed);
        }

        public static float RandomNext(Random _Random, float _Min, float _Max)
        {
            if (_Random != null)
            {
                float r = _Min;
                // Gives min + (max - min) * [0,1), so _Max is never reached on this path.
                // UnityEngine.Random.Range for floats can return _Max.
                r += (_Max - _Min) * (float)_Random.NextDouble();

                return r;
            }
            else
            {
                return UnityEngine.Random.Range(_Min, _Max);
            }
        }
        public static int RandomNext(Random _Random, int _Min, int _Max)
        {
            if (_Random != null)
            {
                // Both paths exclude _Max for ints. System.Random.Next throws
                // ArgumentOutOfRangeException when _Min is greater than _Max.
                return _Random.Next(_Min, _Max);
            }
            else
            {
                return UnityEngine.Random.Range(_Min, _Max);
            }
        }

        /// <summary>
        /// 随机取序数不重复 数量大于最大数则会出现重复
        /// </summary>
        /// <param name="_MaxList">序数的范围</param>
        /// <param name="_NeedCount">需求数</param>
        /// <param name="_Random">随机种子</param>
        /// <returns></returns>
        public static List<int> RangeIntMore(int _MaxList, int _NeedCount, Random _Random = null)
        {
            List<int> tmp = new List<int>();
            int i = 0;
            // Draws distinct values in [0, _MaxList). A zero or negative count or range returns an
            // empty list.
            while (0 < _NeedCount && 0 < _MaxList)
            {
                int num = RandomNext(_Random, 0, _MaxList);

                if (!tmp.Contains(num))
                {
                    tmp.Add(num);
                    _NeedCount--;
                }
                i++;
                // i counts every draw, duplicates included. After 101 draws the remaining slots
                // are filled without the distinct check. For example, _MaxList = 3 and _NeedCount
                // = 5 gives the three distinct values plus two repeats, so the list still has
                // _NeedCount entries.
                if (100 < i)
                {
                    for (int j = 0; j < _NeedCount; j++)
                    {
                        num = RandomNext(_Random, 0, _MaxList);
                        tmp.Add(num);
                    }
                    break;
                }                
            }
            return tmp;
        }

        public static List<int> RangeInt(int _MaxList, int _NeedCount, Random _Random, int _FirstIndex)
        {
            List<int> tmp = new List<int>();
            int i = 0;
            // Same draw-then-fallback scheme as RangeIntMore, but this loop does not test
            // _MaxList.
            while (0 < _NeedCount)
            {
                int num = 0;

                if (null == _Random)
                {
                    num = UnityEngine.Random.Range(0, _MaxList);
                }
                else
                {
                    num = _Random.Next(0, _MaxList);
                }

                if (!tmp.Contains(num))
                {
                    tmp.Add(num);
                    _NeedCount--;
                }
                i++;
                if (100 < i)
                {
                    for (int j = 0; j < _NeedCount; j++)
                    {
                        if (null == _Random)
                        {
                            num = UnityEngine.Random.Range(0, _MaxList);
                        }
                        else
                        {
                            num = _Random.Next(0, _MaxList);
                        }
                        tmp.Add(num);
                    }
                    break;
                }
            }

            // While the Tutorial guide is unfinished, a nonzero _FirstIndex in 1.._MaxList-2
            // overwrites the first pick, which may then repeat another entry. With _MaxList = 5,
            // an index of 3 is used but 4 is not. The list needs at least one entry for this to
            // apply.
            if (!MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial) && _FirstIndex != 0)
            {
                if (_FirstIndex < _MaxList - 1 && _FirstIndex >= 0)
                {
                    tmp[0] = _FirstIndex;
                }
            }
            return tmp;
        }

        /// <summary>
        /// 随机取对象
        /// </summary>
        /// <param name="_Infos"></param>
        /// <param name="_NeedCount"></param>
        /// <returns></returns>
        public static List<int> SelectInt(List<int> _Infos, int _NeedCount)
        {
            List<int> _GroupList = null;
            if(_NeedCount < _Infos.Count)
            {
                // Sorting by fresh Guids gives a random order, and Take keeps _NeedCount of them.
                // When _NeedCount is at least the list size, a copy is returned in the original
                // order.
                _GroupList = _Infos.OrderBy(d => Guid.NewGuid()).Take(_NeedCount).ToList<int>();
            }
            else
            {
                _GroupList = new List<int>(_Infos);
            }
            return _GroupList;
        }

        /// <summary>
        /// Returns one value in [0, _Max). The supplied Random is used when given, otherwise
        /// UnityEngine.Random.
        /// </summary>
        public static int RangeInt(int _Max, Random _Random = null)
        {
            int num = 0;

            if(null == _Random)
            {
                num = UnityEngine.Random.Range(0, _Max);
            }
            else
            {
                num = _Random.Next(0, _Max);
            }
            return num;
        }
        public static eCardFaction TranFaction(eHeroFaction _Fation)
        {
            // Each card faction value is the hero faction value plus 100. The eCardFaction
            // overload below subtracts the same offset.
            return (eCardFaction)((int)_Fation + 100);
        }
        /// <summary>
        /// 装备子类型转阵营
        /// </summary>
        /// <param name="_SubType"></param>
        /// <returns></returns>
        public static eCardSubType TranFaction(int _SubType)
        {
            eCardSubType type = eCardSubType.None;
            // Subtypes 1–4 map to 11–14 and 5–8 map to 21–24, so 6 becomes 22. Any other value
            // returns None.
            switch (_SubType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    type = (eCardSubType)(_SubType + 10);
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    type = (eCardSubType)(_SubType + 16);
                    break;
            }

            return type;
        }

        /// <summary>
        /// 卡牌阵营转武将阵营
        /// </summary>
        /// <param name="_Faction"></param>
        /// <returns></returns>
        public static eHeroFaction TranFaction(eCardFaction _Faction)
        {
            eHeroFaction hero;
            hero = (eHeroFaction)((int)_Faction - 100);
            // The card faction that maps to eHeroFaction.None is turned into All.
            if (hero == eHeroFaction.None)
            {
                hero = eHeroFaction.All;
            }
            return hero;
        }

        /// <summary>
        /// 对比卡牌类型
        /// </summary>
        /// <param name="_Type"></param>
        /// <param name="_EnumType"></param>
        /// <returns></returns>
        public static bool CardTypeIs(int _Type, System.Type _EnumType)
        {
            // True only when some member of _EnumType has exactly this value. A value that only
            // combines flag members is not defined, so it returns false.
            return System.Enum.IsDefined(_EnumType, _Type);
        }


        /// <summary>
        /// 改变文字颜色
        /// </summary>
        /// <param name="_Info"></param>
        /// <param name="_Color">"#FF0000";"red"</param>
        /// <returns></returns>
        public static string ChangeStrColor(string _Info, string _Color)
        {
            // Builds a Unity rich-text tag. _Color may be a color name or a hex string.
            string str = "<color=" + _Color + ">" + _Info + "</color>";
            return str;
        }
        /// <summary>
        /// 改变文字颜色
        /// </summary>
        /// <param name="_Info"></param>
        /// <param name="_Color"></param>
        /// <param name="_Size"></param>
        /// <returns></returns>
        public static string ChangeStrColor(string _Info, string _Color, int _Size)
        {
            string str = "<color=" + _Color + ">" + _Info + "</color>";
            // The size tag wraps the color tag, for example
            // "<size=20><color=red>x</color></size>".
            str = ChangeSize(str, _Size);
            return str;
        }
        public static string ChangeStrColor(int _Info, string _Color)
        {
            return QTool.ChangeStrColor(_Info.ToString(), _Color);
        }

        /// <summary>
        /// 改变文字大小
        /// </summary>
        /// <param name="_Str"></param>
        /// <param name="_Size">数值本身没有单位，由rich text本身决定</param>
        /// <returns></returns>
        public static string ChangeSize(string _Str, int _Size)
        {
            string str = "<size=" + _Size + ">" + _Str + "</size>";
            return str;
        }

        /// <summary>
        /// 入不满导出大于自身的最小整数
        /// </summary>
        /// <param name="_Info"></param>
        /// <returns></returns>
        public static int FloatCelling(float _Info)
        {
            // Rounds toward positive infinity: 2.1 gives 3 and -2.1 gives -2.
            int i = (int)Math.Ceiling(_Info);
            return i;
        }

        /// <summary>
        /// 舍去导出小于自身的最大整数
        /// </summary>
        /// <param name="_Info"></param>
        /// <returns></returns>
        public static int FloatFloor(float _Info)
        {
            // Rounds toward negative infinity: -2.1 gives -3, where a plain (int) cast would give
            // -2.
            int i = (int)Math.Floor(_Info);
            return i;
        }

        /// <summary>
        /// 将byte单位的文件字节大小转换为M单位的文件大小
        /// </summary>
        /// <param name="_Bytes"></param>
        /// <returns></returns>
        public static long TransByteToM(long _Bytes)
        {
            // Integer division by 1024 * 1024 truncates, so 1,572,864 bytes gives 1.
            return _Bytes / 1048576;
        }

        /// <summary>
        /// 延时
        /// </summary>
        /// <param name="_Time"></param>
        /// <param name="_Del"></param>
        public static Tweener WaitTime(float _Time, System.Action _Del, string _Id = "")
        {
            // A null callback schedules nothing and returns null, so callers must allow a null
            // Tweener.
            if (_Del == null)
            {
                return null;
            }
            WaitTimeHelp help = new WaitTimeHelp(_Time, _Del, _Id);
            return help.tw;
        }
        public static Tweener WaitTime(float _Time, System.Object _Info, System.Action<System.Object> _Del, string _Id = "")
        {
            if (_Del == null)
            {
                return null;
            }
            // _Info is kept with the callback and passed to it when the wait ends.
            WaitTimeHelp help = new WaitTimeHelp(_Time, _Info, _Del, _Id);
            return help.tw;
        }

        #region MD5 获取文件md5
        /// <summary>
        /// 获取文件的md5
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetFileMd5(string filePath)
        {
            byte[] result = GetFileBytesMd5(filePath);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                // "x2" writes each byte as two lowercase hex digits, so MD5's 16 bytes become a
                // 32-character string.
                sb.Append(result[i].ToString("x2"));
            }

            return sb.ToString();
        }
        /// <summary>
        /// 二进制文件转md5
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        static string GetFileMd5(byte[] result)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                sb.Append(result[i].ToString("x2"));
            }

            return sb.ToString();
        }
        /// <summary>
        /// 获取文件的二进制值并计算md5
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static byte[] GetFileBytesMd5(string filePath)
        {
            // FileMode.Open needs the file to exist. The whole stream is hashed, then closed.
            FileStream get_file = new FileStream(filePath, FileMode.Open);
            MD5 get_md5 = new MD5CryptoServiceProvider();
            byte[] result = get_md5.ComputeHash(get_file);

            get_file.Close();

            return result;
        }

        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static long GetFileLength(string filePath)
        {
            long fileLength=0L;
            // Opens the file only to read its Length, so the file must exist.
            FileStream file = new FileStream(filePath, FileMode.Open);
            fileLength = file.Length;
            file.Close();
            return fileLength;
        }
        #endregion

        /// <summary>
        /// 迭代查找子物体
        /// </summary>
        /// <param name="_Name"></param>
        /// <param name="_T"></param>
        /// <returns></returns>
        public static Transform FindChildRecursive(string _Name, Transform _T = null)
        {
            if(null == _T)
            {
                // With no root given, the search starts from the cached UI parent.
                _T = QTool.GetUIParent();
            }
            if (_T.name == _Name)
            {
                return _T;
            }          
            // Direct children are checked before any deeper level. A depth-first descent follows,
            // so a direct child named X wins over a grandchild X under an earlier sibling.
            Transform tmp = _T.Find(_Name);
            if (null != tmp)
            {
                return tmp;
            }
            foreach (Transform item in _T)
            {
                tmp = FindChildRecursive(_Name, item);
                if(tmp != null)
                {
                    return tmp;
                }
            }
            return null;
        }

        /// <summary>
        /// 检测屏蔽字
        /// </summary>
        /// <param name="_Info"></param>
        /// <returns></returns>
        public static bool NameIsSuitable(string _Info)
        {
            bool b = true;

            // The word list is loaded only once and stays in noSuitNams for the rest of the run.
            if(null == noSuitNams)
            {
                noSuitNams = new List<string>();

                TextAsset noNam = QLoad.LoadTex(eABType.CommonFont, "noWord");

                string[] noNames;
                // Only "\r\n" pairs are removed before splitting on '、', and empty pieces are
                // skipped.
                string cont = noNam.text.Replace("\r\n", "");
                noNames = cont.Split('、');

                for (int i = 0; i < noNames.Length; i++)
                {
                    if (!string.IsNullOrEmpty(noNames[i]))
                    {
                        noSuitNams.Add(noNames[i]);
                    }
                }
            }

            for (int i = 0; i < noSuitNams.Count; i++)
            {
                // This is a substring match, so any name containing a listed word fails. An empty
                // name passes.
                if (_Info.Contains(noSuitNams[i]))
                {
                    b = false;
                    break;
                }
            }

            return b;
        }

        /// <summary>
        /// 转int
        /// </summary>
        /// <param name="_Info"></param>
        /// <returns></returns>
        public static int TranToInt(System.Object _Info)
        {
            int i = 0;
            if (null != _Info)
            {
                // A parse failure and a real "0" both leave i at 0, and then _Info is tried as an
                // AttackInfo whose damage is used. "12" gives 12, and "0" or a value of another
                // type gives 0.
                Int32.TryParse(_Info.ToString(), out i);
                if(i == 0)
                {
                    try
                    {
                        AttackInfo info = (AttackInfo)_Info;
                        i = info.damage;
                    }
                    catch
                    {
                        i = 0;
                    }
                }
            }            
            return i;
        }
        public static float TranToFloat(System.Object _Info)
        {
            float i = 0;
            // Unlike TranToInt, there is no null check, so _Info must not be null. Text that
            // doesn't parse gives 0.
            Single.TryParse(_Info.ToString(), out i);

            return i;
        }
        #region 数字转换为文字
        static List<string> infoWord = new List<string>()
        {
            "一", "二", "三", "四", "五", "六", "七", "八", "九", "十"
        };
        public static string TranNumToWord(int _Floor)
        {
            string floor = _Floor.ToString();

            // 1 to 10 return the matching infoWord entry. Any other value, such as 11 or 0,
            // returns its decimal digits.
            if(_Floor <= infoWord.Count && 0 < _Floor)
            {
                floor = infoWord[_Floor - 1];
            }
            return floor;
        }

        #endregion

        public static bool CompareFloat(float num1, float num2)
        {
            // The tolerance is absolute. Near 1.0 the gap between adjacent floats is about
            // 1.19e-7, larger than 1e-7, so there the test is exact equality.
            return Math.Abs(num1 - num2) < 0.0000001;
        }

        public static void ShowMaxFont(Transform _Tra)
        {
            // SetParent keeps the world position by default. Moving the transform to the last
            // sibling makes it draw over the other children of the top-sorted guide canvas.
            _Tra.SetParent(GetGuideUIRoot());
            _Tra.SetAsLastSibling();
        }
    }
}
