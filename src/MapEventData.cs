/*
 * Holds the data of one map event and of the choices it offers. MapEventSelectData describes a
 * single choice (texts, item cost, affected area, effect and value) and is built with setters that
 * return the same object so calls can be chained. MapEventData is created from a template, gets
 * all its possible choices through AddSelect, and then copies the ones to offer, by index, into
 * ListCurSelectData. Its copy constructor deep-copies both choice lists, so a stored event can be
 * handed out many times without the copies sharing choice objects. ShopBuyInfo rebuilds the
 * per-effect id lists after a purchase, and LoadData restores an event from a cache record.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 地图事件选择数据,所有的地图选择最终数据
    /// </summary>
    public class MapEventSelectData
    {
        /// <summary>
        /// 按钮描述
        /// </summary>
        public string BtnDesc;
        /// <summary>
        /// 正文描述
        /// </summary>
        public string TexDesc;
        /// <summary>
        /// 使用道具类型
        /// </summary>
        public eMapEventUseType UseType;
        /// <summary>
        /// 使用道具的数量
        /// </summary>
        public int UseCount;
        /// <summary>
        /// 使用这个选项所增加的比例
        /// </summary>
        public int UseAddScale;
        /// <summary>
        /// 作用的区域
        /// </summary>
        public ePowerArea EffectArea;
        /// <summary>
        /// 影响属性的类型
        /// </summary>
        public eMapEventEffectType EffectType;
        /// <summary>
        /// 影响数据的值
        /// </summary>
        public int EffectIdOrPower;

        /// <summary>
        /// A new choice affects every area and costs no item; every other field keeps its default
        /// of zero or null.
        /// </summary>
        public MapEventSelectData()
        {
            EffectArea = ePowerArea.All;
            UseType = eMapEventUseType.None;
           
        }
        /// <summary>
        /// Field-by-field copy, so the new choice can be changed without touching the source.
        /// </summary>
        public MapEventSelectData(MapEventSelectData _Data)
        {
            BtnDesc = _Data.BtnDesc;
            TexDesc = _Data.TexDesc;
            UseType = _Data.UseType;
            UseCount = _Data.UseCount;
            UseAddScale = _Data.UseAddScale;
            EffectArea = _Data.EffectArea;
            EffectType = _Data.EffectType;
            EffectIdOrPower = _Data.EffectIdOrPower;
        }
        /// <summary>
        /// 无描述的选择
        /// </summary>
        /// <param name="_Id"></param>
        public MapEventSelectData(int _Id)
        {
            EffectArea = ePowerArea.All;
            UseType = eMapEventUseType.None;
        }
        /// <summary>
        /// 设置使用信息
        /// </summary>
        /// <param name="_Type"></param>
        /// <param name="_UseCount"></param>
        /// <param name="_Scale"></param>
        /// <returns></returns>
        public MapEventSelectData SetUseInfo(eMapEventUseType _Type, int _UseCount = 0, int _Scale = 0)
        {
            UseType = _Type;
            UseCount = _UseCount;
            UseAddScale = _Scale;
            return this;
        }

        public MapEventSelectData SetTexDescInfo(string _TexDesc)
        {
            TexDesc = _TexDesc;
            return this;
        }
        public MapEventSelectData SetBtnDescInfo(string _BtnDesc)
        {
            BtnDesc = _BtnDesc;
            return this;
        }
        public MapEventSelectData SetEffectArea(ePowerArea _Area)
        {
            EffectArea = _Area;
            return this;
        }
        /// <summary>
        /// Sets the effect type and its value together; the overload below changes the type but
        /// keeps EffectIdOrPower.
        /// </summary>
        public MapEventSelectData SetEffectType(eMapEventEffectType _Type, int _Value)
        {
            EffectType = _Type;
            EffectIdOrPower = _Value;
            return this;
        }

        public MapEventSelectData SetEffectType(eMapEventEffectType _Area)
        {
            EffectType = _Area;
            return this;
        }
    }
    /// <summary>
    /// 地图事件数据
    /// </summary>
    public class MapEventData
    {

        /// <summary>
        /// Backing field of Type, hidden from debugger variable views so that only the Type
        /// property shows there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        eMapEventType boo;
        /// <summary>
        /// 事件描述
        /// </summary>
        public List<string> ListDesc;
        /// <summary>
        /// 生成方式
        /// </summary>
        public eMapEventGenType GenType;
        /// <summary>
        /// 事件状态
        /// </summary>
        public eMapEventState State;
        /// <summary>
        /// 完成的次数
        /// </summary>
        public int FinshCount;
        /// <summary>
        /// 当前的选择
        /// </summary>
        public List<MapEventSelectData> ListCurSelectData;
        /// <summary>
        /// 所有的选择
        /// </summary>
        public List<MapEventSelectData> ListAllSelectData;
        /// <summary>
        /// 战斗信息
        /// </summary>
        public MapBattteInfo BattleInfo;
        /// <summary> 事件类型 </summary>
        public eMapEventType Type
        {
            get
            {

                return boo;

            }
            set
            {
                boo = value;
            }
        }
        /// <summary> 下标 </summary>
        public int firstIndex;
        /// <summary> 已购买的物品字典 </summary>
        public Dictionary<eMapEventEffectType, List<int>> dicIds;
        public TplMapEvent tpl;
        /// <summary>
        /// Leaves every list null, so the other members need lists set up by UpdateTplDate or
        /// LoadData before use.
        /// </summary>
        public MapEventData()
        {

        }

        public MapEventData(TplMapEvent _Tpl)
        {
            // The event type is the template id cast to the enum, so template ids must match
            // eMapEventType values.
            Type = (eMapEventType)_Tpl.id;
            UpdateTplDate(_Tpl);
        }
        /// <summary>
        /// Choice objects are copied one by one and descriptions into a new list; tpl, BattleInfo,
        /// dicIds and firstIndex are not copied and keep their defaults. The source's three lists
        /// must not be null.
        /// </summary>
        public MapEventData(MapEventData _Data)
        {
            Type = _Data.Type;
            GenType = _Data.GenType;
            State = _Data.State;
            FinshCount = _Data.FinshCount;
            ListAllSelectData = new List<MapEventSelectData>();
            ListCurSelectData = new List<MapEventSelectData>();
            ListDesc = new List<string>();
            for (int i = 0; i < _Data.ListAllSelectData.Count; i++)
            {
                ListAllSelectData.Add(new MapEventSelectData(_Data.ListAllSelectData[i]));
            }
            for (int i = 0; i < _Data.ListCurSelectData.Count; i++)
            {
                ListCurSelectData.Add(new MapEventSelectData(_Data.ListCurSelectData[i]));
            }
            ListDesc.AddRange(_Data.ListDesc);
        }
        /// <summary>
        /// 更新模板数据
        /// </summary>
        /// <param name="_Tpl"></param>
        private void UpdateTplDate(TplMapEvent _Tpl)
        {
            this.tpl = _Tpl;
            // Replaces all three lists with empty ones, so any choices added before are dropped
            // and the state goes back to NoOpen with a finish count of 0.
            ListDesc = new List<string>();
            ListCurSelectData = new List<MapEventSelectData>();
            ListAllSelectData = new List<MapEventSelectData>();
            State = eMapEventState.NoOpen;
            FinshCount = 0;
            ListDesc.Add(_Tpl.desc1);
            // desc1 is always added; desc2 only when it has text, so ListDesc ends up with one or
            // two entries.
            if (!string.IsNullOrEmpty(_Tpl.desc2))
                ListDesc.Add(_Tpl.desc2);
        }
        /// <summary>
        /// 设置战斗信息   
        /// </summary>
        /// <param name="_BattleInfo"></param>
        /// <returns></returns>
        public MapEventData SetBattleInfo(MapBattteInfo _BattleInfo)
        {
            BattleInfo = _BattleInfo;
            return this;
        }
        /// <summary>
        /// 设置默认选择
        /// </summary>
        /// <returns></returns>
        public MapEventData SetAllSelect()
        {
            // Copies every choice into the current list in order; with 3 choices the current list
            // gains copies of 0, 1 and 2. Calling it again appends the same copies a second time.
            for (int i = 0; i < ListAllSelectData.Count; i++)
            {
                SetCurSelect(i);
            }
            return this;
        }
        /// <summary>
        ///  设置默认选择
        /// </summary>
        /// <param name="_Data"></param>
        /// <returns></returns>
        public MapEventData SetCurSelect(List<int> _Data)
        {
            for (int i = 0; i < _Data.Count; i++)
            {
                SetCurSelect(_Data[i]);
            }
            return this;
        }
        /// <summary>
        /// 设置当前选择
        /// </summary>
        /// <param name="_Data"></param>
        /// <returns></returns>
        public MapEventData SetCurSelect(int _Data)
        {
            // A copy is added, so later edits to an offered choice leave ListAllSelectData
            // unchanged. An index outside ListAllSelectData throws.
            ListCurSelectData.Add(new MapEventSelectData(ListAllSelectData[_Data]));
            return this;
        }
        /// <summary>
        /// 添加选择数据
        /// </summary>
        /// <param name="_Data"></param>
        /// <returns></returns>
        public MapEventData AddSelect(List<MapEventSelectData> _Data)
        {
            // Adds the given objects themselves, not copies.
            ListAllSelectData.AddRange(_Data);
            return this;
        }
        /// <summary>
        /// 添加选择数据
        /// </summary>
        /// <param name="_Data"></param>
        /// <returns></returns>
        public MapEventData AddSelect(MapEventSelectData _Data)
        {
            ListAllSelectData.Add(_Data);
            return this;
        }
        /// <summary>
        /// 设置完成
        /// </summary>
        public void FinshEvent(eMapEventState _State)
        {
            // The count rises by one on each call, whatever state is passed.
            FinshCount++;
            SetState(_State);
        }
        /// <summary>
        /// 设置状态
        /// </summary>
        public void SetState(eMapEventState _State)
        {
            State = _State;
        }

        /// <summary>
        /// 商店购买获取道具集合
        /// </summary>
        /// <param name="_Type">购买类型</param>
        /// <param name="_Index">购买道具id</param>
        /// <param name="_Data">选择数据</param>
        public void ShopBuyInfo(eMapEventEffectType _Type, int _Index, MapEventSelectData _Data)
        {
            // On the first call there is no dictionary yet, and every remaining choice is recorded
            // under its type; on later calls only the list for _Type is cleared and refilled.
            bool noneItems = false;
            if (dicIds == null)
            {
                dicIds = new Dictionary<eMapEventEffectType, List<int>>();
                noneItems = true;
            }
            else
            {
                if (dicIds.ContainsKey(_Type))
                {
                    dicIds[_Type].Clear();
                }
            }

            // Removal is by reference, as MapEventSelectData does not override Equals; if _Data is
            // not in the list nothing is removed.
            ListCurSelectData.Remove(_Data);
            for (int i = 0; i < ListCurSelectData.Count; i++)
            {
                var it = ListCurSelectData[i];
                var itType = it.EffectType;
                // ruchangquan choices are filed under ConCard, so both share one id list.
                if (itType == eMapEventEffectType.ruchangquan)
                {
                    itType = eMapEventEffectType.ConCard;
                }
                // A key is created for each type met, even one whose ids are not recorded in this
                // call, so it may be left with an empty list.
                if (!dicIds.ContainsKey(itType))
                {
                    dicIds.Add(itType, new List<int>());
                }
                // Example: current choices A(ConCard, 5), B(ruchangquan, 6) and C(other type, 7),
                // A is bought as ConCard on the first call. A is removed, B goes into ConCard as 6
                // and C into its own type as 7. Later calls refill only the bought type's list.
                if (itType == _Type || noneItems)
                {
                    dicIds[itType].Add(it.EffectIdOrPower);
                }
            }
        }


        public void LoadData(CacheOpInfo _Info)
        {
            this.Type = _Info.type;
            // The template is looked up again by type; when it is found the choice lists are
            // rebuilt empty and state and count reset before the cached values are written over
            // them.
            var tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.MapEvent, (int)this.Type) as TplMapEvent;
            if (null != tpl)
                UpdateTplDate(tpl);
            this.State = _Info.state;
            this.FinshCount = _Info.finshCount;

            // The dictionary from the cache record is used as is, not copied.
            this.dicIds = _Info.dicIds;
            this.firstIndex = _Info.firstIndex;

            this.BattleInfo = _Info.battleInfo;
            // The battle info reads its own part from the same cache record.
            if (null != this.BattleInfo)
                this.BattleInfo.LoadData(_Info);
        }

    }
}
