/*
 * Describes item and map-affix template records and fetches them from the TplTool singleton by
 * template type and id. Items can report a display name and whether they match a fixed id. Map
 * affixes can also be listed in bulk, split by their isBuff flag.
 */
using System.Collections.Generic;

namespace JiangHu
{
    public class TplItem : TplData
    {
        public int type { get; set; }
        public string alias { get; set; }
        public string name { get; set; }
        public eFiveQuationType quality { get; set; }
        public int scope { get; set; }
        public float price { get; set; }
        public int isSpecial { get; set; }
        public string desc { get; set; }
        public int canUse { get; set; }

        /// <summary>
        /// Public static ids, so any code can reassign them. IsHeroReel compares against the
        /// current value of heroReelId.
        /// </summary>
        public static int heroReelId = 11;
        public static int rongLianShi = 30001;
        public static int wuDouBi = 30002;
        public static int tongQian = 30003;
        public static int lowXiLian = 30004;
        public static int middleXiLian = 30005;
        public static int highXiLian = 300046;
        public static int shiziJia = 3001;

        public TplItem()
        {
        }

        /// <summary>
        /// The good-type enum is stored as its int value. Quality defaults to White. Alias, price,
        /// scope and the other fields keep their defaults.
        /// </summary>
        public TplItem(int _Id, string _Name,
                       string _Desc, eGoodType _GoodType, eFiveQuationType _GoodQua = eFiveQuationType.White)
        {
            id = _Id;
            name = _Name;
            type = (int)_GoodType;
            quality = _GoodQua;
            desc = _Desc;
        }

        public override string GetTplName()
        {
            return "item";
        }

        public string GetName()
        {
            // The alias wins only when it has at least two characters. For example, alias "A"
            // falls back to name. The null check must come before Length.
            if (string.IsNullOrEmpty(alias) || alias.Length < 2)
            {
                return name;
            }

            return alias;
        }

        /// 是否是卡牌碎片
        public bool IsHeroReel()
        {
            return id == heroReelId;
        }

        /// 根据tplid获得相关道具信息
        public static TplItem GetTpl(int _Id)
        {
            // The as cast gives null when the returned data is not a TplItem, so callers must
            // check for null.
            var _Tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Item, _Id) as TplItem;
            return _Tpl;
        }
    }

    public class TplMapAffix : TplData
    {
        public string desc { get; set; }
        public int type { get; set; }
        public int isBuff { get; set; }
        public float value { get; set; }

        /// 根据tplid获得相关地图词条信息
        public static TplMapAffix GetTpl(int _Tid)
        {
            var _Tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.MapAffix, _Tid) as TplMapAffix;
            return _Tpl;
        }

        /// <summary>
        /// When _IsOk is true, only entries with isBuff exactly 1 are returned. When it is false,
        /// every other value is returned, such as 0 or 2. Non-TplMapAffix entries are skipped, and
        /// source order is kept.
        /// </summary>
        public static List<TplMapAffix> GetAffix(bool _IsOk)
        {
            var _Aff = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.MapAffix);
            var _List = new List<TplMapAffix>();
            for (var _I = 0; _I < _Aff.Count; _I++)
            {
                var _Item = _Aff[_I] as TplMapAffix;
                if (_Item != null)
                {
                    if (_IsOk == (_Item.isBuff == 1))
                    {
                        _List.Add(_Item);
                    }
                }
            }

            return _List;
        }
    }
}
