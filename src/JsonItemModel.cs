/*
 * Represents a stack of one item, a template id plus a count, and exposes it to UI through
 * IGoodUI. The item template is looked up lazily from TplTool. Its type then decides how icon,
 * background index and related templates are found: hero, card, robot-equip and weapon ids are
 * recovered by subtracting a per-type offset from Tid. When no item template exists, type and
 * quality fall back to Card and Blue. SetNumStr lets callers replace the displayed count with
 * custom text.
 */
using UnityEngine;
using Newtonsoft.Json;


namespace JiangHu
{
    public class JsonItemModel : IGoodUI
    {
        int _tid;
        int _num;
        /// <summary>
        /// Optional display text for the count; it starts empty so GetGoodNum shows Num.
        /// </summary>
        protected string strNum;

        protected TplItem tpl;
        public JsonItemModel()
        {
            strNum = string.Empty;
        }
        public JsonItemModel(int _Id, int _Num = 1)
        {
            strNum = string.Empty;
            Tid = _Id;
            Num = _Num;
        }
        public JsonItemModel(JsonItemModel _Good)
        {
            strNum = string.Empty;
            Tid = _Good.Tid;
            Num = _Good.Num;
        }
        //配置表id
        public int Tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        //数量
        public int Num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// Kept out of JSON so only Tid and Num are saved. The lookup result is cached in tpl once
        /// it is non-null and is not refreshed if Tid changes later; a null result is retried on
        /// every access.
        /// </summary>
        [JsonIgnore]
        public virtual TplItem Tpl
        {
            get
            {
                if (tpl == null)
                    tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Item, Tid) as TplItem;
                return tpl;
            }
        }
        public void SetNumStr(string _Str)
        {
            strNum = _Str;
        }
        /// <summary>
        /// Adds a signed delta, so a negative value removes items; the result is not clamped.
        /// </summary>
        public void OpNum(int _Num)
        {
            Num += _Num;
        }
        /// <summary>
        /// Compares only Tid, so two stacks of the same item with different counts count as the
        /// same.
        /// </summary>
        public virtual bool Same(JsonItemModel _Good)
        {
            return Tid == _Good.Tid;
        }

        public virtual eGoodType GetGoodType()
        {
            if (Tpl != null)
                return (eGoodType)Tpl.type;
            //兼容处理没有配置表的类型
            return eGoodType.Card;
        }

        public virtual eFiveQuationType GetGoodQuality()
        {
            if (Tpl != null)
                return Tpl.quality;
            //兼容处理没有配置表的类型
            return eFiveQuationType.Blue;
        }

        public virtual string GetDesc()
        {
            var _Desc = Tpl != null ? Tpl.desc : string.Empty;
            return _Desc;
        }

        /// <summary>
        /// Hero and card types take their icon from the hero or card template and return null if
        /// that lookup fails. Other types use the item sprite for the template id, or for Tid when
        /// there is no template.
        /// </summary>
        public Sprite GetIcon()
        {
            Sprite _Result = null;

            var _Type = GetGoodType();
            if (_Type == eGoodType.HeroItem || _Type == eGoodType.Hero)
            {
                var _TplHero = GetTplHero();
                if (_TplHero != null)
                    _Result = _TplHero.GetHeroIcon();
            }
            else if (_Type == eGoodType.CardItem || _Type == eGoodType.Card)
            {
                var _TplCard = GetTplCard();
                if (_TplCard != null)
                    _Result = _TplCard.GetHeroIcon();
            }
            else
            {
                var _Tpl = Tpl;
                var _Id = Tid;
                if (_Tpl != null)
                    _Id = _Tpl.id;
                _Result = SpriteGetTool.GetItemSpr(_Id);

            }
            return _Result;
        }


        public virtual int GetBgIndex()
        {
            // 1 is the fallback when a hero or card template is missing, or when a non-hero,
            // non-card item has no template.
            int _Result = 1;
            var _Type = GetGoodType();
            if (_Type == eGoodType.HeroItem || _Type == eGoodType.Hero)
            {
                var _TplHero = GetTplHero();
                if (_TplHero != null)
                    _Result = _TplHero.GetBgIndex();
            }
            else if (_Type == eGoodType.CardItem || _Type == eGoodType.Card)
            {
                var _TplCard = GetTplCard();
                if (_TplCard != null)
                    _Result = _TplCard.GetBgIndex();
            }
            else if (Tpl != null)
                _Result = (int)Tpl.quality;
            return _Result;
        }

        public TplCard GetTplCard()
        {
            TplCard _Result = null;
            var _Type = GetGoodType();
            // The card id is Tid minus the offset for that type; for example, Tid = CardAdd + 5
            // looks up CardInfo 5. A Tid with no item template also lands here, because
            // GetGoodType falls back to Card.
            if (_Type == eGoodType.Card)
                _Result = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo, Tid - TplCard.CardAdd) as TplCard;
            else if (_Type == eGoodType.CardItem)
                _Result = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo, Tid - TplCard.CardItemAdd) as TplCard;
            return _Result;
        }

        public TplRobotEquip GetTplRobot()
        {
            TplRobotEquip _Result = null;
            var _Type = GetGoodType();
            // The offset is removed the same way as for cards; any other type returns null.
            if (_Type == eGoodType.RobotEquip)
                _Result = TplRobotEquip.GetTpl(Tid - TplRobotEquip.ItemAdd);
            return _Result;
        }

        public TplHero GetTplHero()
        {
            TplHero _Result = null;
            var _Type = GetGoodType();
            if (_Type == eGoodType.HeroItem)
                _Result = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, Tid - TplHero.HeroItemAdd) as TplHero;
            else if (_Type == eGoodType.Hero)
                _Result = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, Tid - TplHero.HeroAdd) as TplHero;
            return _Result;
        }

        public TplWeapon GetTplWeapon()
        {
            TplWeapon _Result = null;
            var _Type = GetGoodType();
            if (_Type == eGoodType.WeaponItem)
                _Result = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Weapon, Tid - TplWeapon.WeaponItemAdd) as TplWeapon;
            return _Result;
        }

        public Sprite GetHeroBg()
        {
            // Uses the quality as the sprite index, so a model without a template gets the Blue
            // background.
            return SpriteGetTool.GetStarMaskBgSpr((int)GetGoodQuality());
        }

        public Sprite GetHeroIcon()
        {
            return GetIcon();
        }

        public virtual string GetGoodNum()
        {
            // A non-empty override string wins; setting it back to null or empty restores the
            // plain Num display.
            if (string.IsNullOrEmpty(strNum))
                return Num.ToString();
            return strNum;
        }

        public string GetGoodName()
        {
            // Items without a template show an empty name rather than null.
            if (Tpl != null)
                return Tpl.GetName();
            return string.Empty;
        }
    }
}
