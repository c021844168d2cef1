using System;
using System.Collections.Generic;
using XLua;

namespace JiangHu
{
    [Hotfix]
    /// <summary>
    /// 缓存操作信息
    /// </summary>
    public class CacheOpInfo
    {
        /// <summary>
        /// 位置坐标(x,y)
        /// </summary>
        public MapItemPos pos;
        /// <summary>
        /// 事件类型
        /// </summary>
        public eMapEventType type;
        /// <summary>
        /// 事件状态
        /// </summary>
        public eMapEventState state;
        /// <summary>
        /// 已经完成的次数
        /// </summary>
        public int finshCount;

        /// <summary>
        /// 战斗数据
        /// </summary>
        public MapBattteInfo battleInfo;
        /// <summary>
        /// 以最开始那个序号为主 第一个
        /// </summary>
        public int firstIndex;

        /// <summary>
        /// 有效
        /// </summary>
        public bool valid;

        /// <summary>
        /// 事件关联队列
        /// </summary>
        public Dictionary<eMapEventEffectType, List<int>> dicIds;
        /// <summary>
        /// 空参构造
        /// </summary>
        public CacheOpInfo()
        {

        }

        /// <summary>
        /// 通过数据格子数据构造操作信息
        /// </summary>
        /// <param name="_Data"></param>
        public CacheOpInfo(MapItemData _Data)
        {
            // Position and validity are always taken from the cell. The event fields are filled
            // only when the cell has event data.
            pos = _Data.Pos;
            valid = _Data.Valid;
            MapEventData tempData = _Data.EventData;
            // With no event data, type and state keep their default enum value, the counts and
            // index stay 0, and battleInfo and dicIds stay null.
            if (tempData != null)
            {
                type = tempData.Type;
                state = tempData.State;
                finshCount = tempData.FinshCount;
                battleInfo = tempData.BattleInfo;
                firstIndex = tempData.firstIndex;
                // The dictionary is shared with the event data, not copied, so edits on either
                // side show in both.
                dicIds = tempData.dicIds;
            }
        }
    }
}
