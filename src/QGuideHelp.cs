/*
 * Keeps a player's tutorial state: the active guide type and step, per-type completion flags,
 * per-type system-open flags and viewing counters. Setters create missing entries, and getters
 * read absent types as false. The isHigh flag overrides every query, so guides read as finished,
 * systems as open and no step as in progress. Guiding combines the completion flag, the current
 * step and the type to decide whether a step should run.
 */
using System.Collections.Generic;
using System.Linq;

namespace JiangHu
{
    /// <summary>
    /// 新手引导
    /// </summary>
    public class QGuideHelp
    {
        /// <summary>
        /// 正在做的类型
        /// </summary>
        public eTplType guideType { get; set; }
        /// <summary>
        /// 正在做的ID
        /// </summary>
        public int guideId { get; set; }


        /// <summary>
        /// 引导类型 
        /// bool : true：已完成 false：未完成
        /// </summary>
        public Dictionary<eTplType, bool> dicGuideInfo { get; set; }

        /// <summary>
        /// 系统类型  
        /// bool : true:已开启 false：未开启
        /// </summary>
        public Dictionary<eTplType, bool> dicSysOpen { get; set; }


        /// <summary>
        /// 看虚空次数
        /// </summary>
        public int seeOblivionCount { get; set; }


        /// <summary>
        /// 看过的卡牌ID
        /// </summary>
        public List<int> seeCards { get; set; }

        /// <summary>
        /// 是否跳过新手引导
        /// </summary>
        public bool isHigh = false;

        /// <summary>
        /// Starts at step 0 of the Tutorial type with empty tables; seeOblivionCount stays 0 and
        /// isHigh false.
        /// </summary>
        public QGuideHelp()
        {
            guideType = eTplType.Tutorial;
            guideId = 0;
            dicGuideInfo = new Dictionary<eTplType, bool>();
            dicSysOpen = new Dictionary<eTplType, bool>();
            seeCards = new List<int>();
        }

        /// <summary>
        /// 增加引导ID步数
        /// </summary>
        public int GuideIdAdd()
        {
            // Increments before returning, so the first call from 0 yields 1.
            guideId++;
            return guideId;
        }

        /// <summary>
        /// 是否完成对应功能的新手教学
        /// </summary>
        public void SetGuideFinshed(eTplType _Type, bool _Info)
        {
            if (!dicGuideInfo.ContainsKey(_Type))
            {
                // The entry ends equal to _Info either way; the placeholder only makes the key
                // exist before the write.
                dicGuideInfo.Add(_Type, false);
            }
            dicGuideInfo[_Type] = _Info;
        }

        /// <summary>
        /// 是否完成对应功能的新手教学
        /// </summary>
        public bool GetIsFinshed(eTplType _Type)
        {
            bool _Res = false;

            if (dicGuideInfo.ContainsKey(_Type))
            {
                _Res = dicGuideInfo[_Type];
            }

            // Skipping the tutorial overrides the stored flag, so every type reads as finished.
            if (isHigh)
            {
                _Res = true;
            }

            return _Res;
        }

        /// <summary>
        /// 设置系统开启或者关闭信息
        /// </summary>
        public void SetSystemFinshed(eTplType _Type, bool _Info)
        {
            if (!dicSysOpen.ContainsKey(_Type))
            {
                dicSysOpen.Add(_Type, false);
            }
            dicSysOpen[_Type] = _Info;
        }

        /// <summary>
        /// 获取系统开启或者关闭信息
        /// </summary>
        public bool GetIsOpen(eTplType _Type)
        {
            bool _Res = false;

            if (dicSysOpen.ContainsKey(_Type))
            {
                _Res = dicSysOpen[_Type];
            }

            if (isHigh)
            {
                _Res = true;
            }

            return _Res;
        }

        /// <summary>
        /// 是否正在该ID教学中
        /// </summary>
        public bool Guiding(int _Id, eTplType _Type = eTplType.Tutorial)
        {
            bool _Res = false;
            // True only while this type is unfinished and active and the current step has not
            // passed _Id; e.g. guideId 3 with _Id 5 gives true, guideId 6 gives false.
            _Res = !GetIsFinshed(_Type) && guideId <= _Id && guideType == _Type;
            if (isHigh)
            {
                _Res = false;
            }
            return _Res;
        }

        /// <summary>
        /// Resets to step 0 of Tutorial and sets each recorded type to _Finsh; unrecorded types
        /// stay absent and read as false.
        /// </summary>
        public void SetGuideInfo(bool _Finsh)
        {
            guideType = eTplType.Tutorial;
            guideId = 0;

            // Keys are copied so the loop writes through the indexer without enumerating the
            // collection it changes.
            List<eTplType> _Keys = dicGuideInfo.Keys.ToList();

            for (int i = 0; i < _Keys.Count; i++)
            {
                dicGuideInfo[_Keys[i]] = _Finsh;
            }
        }

        /// <summary>
        /// Like SetGuideInfo but for system flags, leaving the guide type and step untouched.
        /// </summary>
        public void SetSysInfo(bool _Open)
        {
            List<eTplType> _Keys = dicSysOpen.Keys.ToList();

            for (int i = 0; i < _Keys.Count; i++)
            {
                dicSysOpen[_Keys[i]] = _Open;
            }
        }
    }
}
