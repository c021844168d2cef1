/*
 * Holds a player's cached stats, resources, area progress and usage counters as settable
 * properties. The constructor creates both dictionaries. SeeDreamlandEvent counts how often each
 * event type was seen in dicEventCount, keyed by the enum's integer value.
 */
using UnityEngine;
using System.Collections.Generic;

namespace JiangHu
{
    public class CachePlayerBase
    {
        // 玩家名字
        public string Name { get; set; }
        // 等级
        public int Level { get; set; }
        // 经验 目前不用
        public int CurExp { get; set; }
        // 粮食
        public int Food { get; set; }
        // 元宝
        public int Gold { get; set; }
        // 血量
        public int UserHp { get; set; }
        // 法力
        public int UserMp { get; set; }
        // 行动力
        public int UserAp { get; set; }
        // 攻击
        public int UserAtk { get; set; }
        //　防御
        public int UserDef { get; set; }
        // 经脉节点
        public int CutHp { get; set; }
        // 起始节点
        public int StartHp { get; set; }
        // 已经通行地区
        public ePowerArea Area { get; set; }
        // 地区的特殊效果
        public eMapEventEffectType SpeicalEffect { get; set; }
        // 元宝产出点
        public int GetGold { get; set; }
        // 元宝消耗
        public int UseGold { get; set; }
        // 粮食获得
        public int GetFood { get; set; }
        // 粮食消耗
        public int UseFood { get; set; }
        // 使用过的卡
        public Dictionary<int, int> UseCards { get; set; }
        // 看到过的梦境计数
        public Dictionary<int, int> dicEventCount { get; set; }
        // 打开了地图合同
        public bool haveHeTong { get; set; }
        /// <summary>
        /// The maps have public setters and can later be replaced with null; SeeDreamlandEvent
        /// recreates dicEventCount in that case.
        /// </summary>
        public CachePlayerBase()
        {
            UseCards = new Dictionary<int, int>();
            // 看到的事件
            dicEventCount = new Dictionary<int, int>();
        }

        // 放置梦境之后进行统计
        public void SeeDreamlandEvent(eMapEventType _Type)
        {
            // Keying by the enum's integer means any enum members sharing one underlying value
            // also share one counter.
            int _Key = (int)_Type;
            if (dicEventCount == null)
            {
                dicEventCount = new Dictionary<int, int>();
            }
            // A first sighting adds the key with 0 so the increment below yields 1; calling twice
            // with the same type leaves its count at 2.
            if (!dicEventCount.ContainsKey(_Key))
            {
                dicEventCount.Add(_Key, 0);
            }
            dicEventCount[_Key]++;
        }
    }
}
