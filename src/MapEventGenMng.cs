/*
 * Draws random map event types by weight and builds the event data for them. Init fills the base
 * weights once; Reset must then be called before drawing, to copy the base weights into the
 * working table and add a MainHero weight that depends on the team size. RangeEvent picks a type
 * in proportion to its working weight and then lowers that weight by one, so repeated types become
 * rarer within one session. RangeEventInfo redraws while the result is an already shown HeTong and
 * passes the type to GetEvent, which takes altar and non-fight events from MapEventLoadMng and
 * builds fight events from a fresh template.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;

namespace JiangHu
{
    /// <summary>
    /// 地图事件生成管理器
    /// </summary>
    public class MapEventGenMng : Singleton<MapEventGenMng>
    {
        /// <summary>
        /// 随机的基于数据
        /// </summary>
        Dictionary<eMapEventType, float> dicBaseRange;
        /// <summary>
        /// 当前随机的基础数据
        /// </summary>
        Dictionary<eMapEventType, float> dicNowRangeInfo;

        private MapEventGenMng() { }

        public void Init()
        {
            dicBaseRange = new Dictionary<eMapEventType, float>();
            dicNowRangeInfo = new Dictionary<eMapEventType, float>();
            InitBaseRange();
        }
        /// <summary>
        /// 重置随机数据
        /// </summary>
        /// <param name="_HeroLength"> 当前主角队伍的长度</param>
        public void Reset(int _HeroLength)
        {
            dicNowRangeInfo.Clear();
            foreach (var item in dicBaseRange)
            {
                dicNowRangeInfo.Add(item.Key, item.Value);
            }
            // MainHero gets half a point per team member; a team of 3 gives a weight of 1.5.
            dicNowRangeInfo.Add(eMapEventType.MainHero, _HeroLength * 0.5f);
        }
        /// <summary> 
        /// 获取指定类型的事件
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public MapEventData GetEvent(eMapEventType _Type)
        {
            MapEventData date = null;
            if (_Type == eMapEventType.Altar)
            {
                date = getAltarEvent();
            }
            else if (TplMapEvent.IsFighting(_Type)) //如果是战斗,初始化战斗数据
            {
                // Fight events get a fresh template named by the language string for the type,
                // with no choices added.
                var strType = QLangeage.TranMapEventTypeToStr(_Type);
                var tpl = new TplMapEvent((int)_Type, strType, _Type);
                date = new MapEventData(tpl);
            }
            else
            {
                // Non-fight types must have a loaded entry in MapEventLoadMng; the returned copy
                // then offers all its choices.
                date = Singleton<MapEventLoadMng>.Instance.GetDate(_Type);
                date.SetAllSelect();
            }
            return date;
        }
        /// <summary>
        /// 属性范围内的类型
        /// </summary>
        /// <returns></returns>
        public eMapEventType RangeEvent(Random _Random = null)
        {
            //总值
            var totalScale = 0f;
            foreach (var item in dicNowRangeInfo)
            {
                totalScale += item.Value;
            }
            //随机值
            var randomScale = 0f;
            if (_Random != null)
            {
                // NextDouble is in [0, 1), so the drawn value stays below the total whenever the
                // total is above zero.
                var n = _Random.NextDouble();
                randomScale = (float)(n * totalScale);
            }
            else
            {
                randomScale = UnityEngine.Random.value * totalScale;
            }
            //截取类型
            var type = eMapEventType.None;
            var cacheScale = 0f;
            // Weights are summed in enumeration order until the running sum passes the drawn
            // value. With weights 1, 1 and 2, a draw of 2.5 passes sums 1 and 2 and lands on the
            // third entry at 4. A weight of 0 never raises the sum, so such a type cannot be
            // chosen.
            foreach (var item in dicNowRangeInfo)
            {
                cacheScale += item.Value;
                if (randomScale < cacheScale)
                {
                    type = item.Key;
                    break;
                }
            }
            // None is only left when no running sum exceeds the drawn value, which happens when
            // all working weights are 0.
            if (type != eMapEventType.None)
            {
                // A weight of 1.5 drops to 0.5 and then to 0 on the next pick, since negative
                // results are clamped to 0.
                dicNowRangeInfo[type] -= 1;
                if (dicNowRangeInfo[type] <= 0)
                {
                    dicNowRangeInfo[type] = 0;
                }
            }
            else
            {
                Debug.LogError("没有随机到事件");
            }
            return type;
        }
        /// <summary>
        /// 属性范围内的类型的信息
        /// </summary>
        /// <returns></returns>
        public MapEventData RangeEventInfo(Random _Random = null)
        {
            var type =RangeEvent(_Random);
            // Each rejected HeTong draw has already lowered its weight by one, so with its base
            // weight of 1 it cannot be drawn again in the same session.
            while (type==eMapEventType.HeTong&&Singleton<DreamPlayerMng>.Instance.ShowedHeTong())
            {
                type = RangeEvent(_Random);
            }
            return GetEvent(type);
        }
        /// <summary>
        /// 获取祭坛的信息，预留方法
        /// </summary>
        /// <returns></returns>
        private MapEventData getAltarEvent()
        {
            var date = Singleton<MapEventLoadMng>.Instance.GetDate(eMapEventType.Altar);
            return date;
        }
        /// <summary>
        /// 初始化基础数据
        /// </summary>
        private void InitBaseRange()
        {
            //战斗
            dicBaseRange.Add(eMapEventType.Fighting, 1);
            //随机英雄
            dicBaseRange.Add(eMapEventType.RangeHero, 1);
            //商人
            dicBaseRange.Add(eMapEventType.BusinessPeople, 1);
            //尸体
            dicBaseRange.Add(eMapEventType.Corpse, 2);
            //帐篷
            dicBaseRange.Add(eMapEventType.Tent, 1);
            //秘密宝箱
            dicBaseRange.Add(eMapEventType.TreasureBox, 1.5f);
            //忘川水
            dicBaseRange.Add(eMapEventType.ForgetWater, 1);
            //洞窟
            dicBaseRange.Add(eMapEventType.Cave, 2);
            //神秘人
            dicBaseRange.Add(eMapEventType.MysteryMan, 1);
            //忘却的
            dicBaseRange.Add(eMapEventType.Oblivion, 1);
            //同心
            dicBaseRange.Add(eMapEventType.HeTong, 1);
        }
    }

}
