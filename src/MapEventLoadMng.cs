/*
 * Keeps one event per type, built at Init from every MapEvent template, and hands out deep copies
 * so callers can change choices and state without touching the stored ones. Fight types with no
 * template are built on first request and stored.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 地图事件读取管理器
    /// </summary>
    public class MapEventLoadMng : Singleton<MapEventLoadMng>
    {
        /// <summary>
        /// 地图基础数据
        /// </summary>
        Dictionary<eMapEventType, MapEventData> dicAllEvent;
        private MapEventLoadMng() { }
        public void Init()
        {
            dicAllEvent = new Dictionary<eMapEventType, MapEventData>();
            InitMapEventData();
        }
        /// <summary>
        /// 得到模板数据
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public MapEventData GetDate(eMapEventType _Type)
        {
            if (dicAllEvent.ContainsKey(_Type))
                return new MapEventData(dicAllEvent[_Type]);
            if (TplMapEvent.IsFighting(_Type))
            {
                var tpl = new TplMapEvent((int)_Type, _Type.ToString(), _Type);
                var date = new MapEventData(tpl);
                // The first request for such a fight type returns the stored object itself, while
                // later requests get copies.
                dicAllEvent.Add(_Type, date);
                return date;
            }
            Debug.LogError("没有类型: " + _Type + "的事件数据");
            return null;
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitMapEventData()
        {
            //配表格式化数据
            var list = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.MapEvent);
            // Every template of this kind must be a TplMapEvent or the cast throws.
            List<TplMapEvent> listTpls = list.ConvertAll<TplMapEvent>(input => { return (TplMapEvent)input; });
            var count = listTpls.Count;
            for (int i = 0; i < count; i++)
            {
                var data = new MapEventData(listTpls[i]);
                // Two templates mapping to the same event type would make Add throw.
                dicAllEvent.Add(data.Type, data);
            }
        }
    }
}
