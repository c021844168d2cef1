/*
 * Wraps a weapon template id with a star level and durability. The template is loaded lazily
 * through TplTool and cached, and all stats, cooldowns and display strings are derived from it.
 * Star 0 means base values. Star n either picks entry n-1 of the template's value array or adds
 * n-1 per-level increments to a base stat. The cooldown also gets a bonus taken from DreamMapMng,
 * and the icon and name accessors supply the IGoodUI members.
 */
using System;
using UnityEngine;

namespace JiangHu
{
    [Serializable]
    public class JsonWeaponModel : IGoodUI
    {
        public JsonWeaponModel() { }
        public JsonWeaponModel(int _Id, int _Star, int _Durability)
        {
            this.Tid = _Id;
            this.Star = _Star;
            this.Durability = _Durability;
        }
        /// <summary>
        /// Goes through GetDurability, so a source at star 0 gives the copy a Durability of 0. The
        /// template cache is not copied and loads again on first use.
        /// </summary>
        public JsonWeaponModel(JsonWeaponModel _Model)
        {
            this.Tid = _Model.Tid;
            this.Star = _Model.GetStar();
            this.Durability = _Model.GetDurability();
        }

        #region UI
        public int Tid { get; set; }
        public int Star { get; set; }
        public int Durability { get; set; }

        /// <summary>
        /// Tid and the cached template stay as they are; only star and durability are refreshed,
        /// with the same star-0 durability rule.
        /// </summary>
        public void UpdateInfo(JsonWeaponModel _Model)
        {
            this.Star = _Model.GetStar();
            this.Durability = _Model.GetDurability();
        }

        public void SetStar(int _Star)
        {
            this.Star = _Star;
        }

        /// <summary>
        /// Template cache, filled by the first GetTplWeapon call and reused after that.
        /// </summary>
        protected TplWeapon _tplWeapon;
        public TplWeapon GetTplWeapon()
        {
            // The `as` cast gives null if the lookup returns another type, and then the next call
            // tries the lookup again.
            if(_tplWeapon == null)
            {
                _tplWeapon = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Weapon, Tid) as TplWeapon;
            }
            return _tplWeapon;
        }

        /// <summary>
        /// 获取神器冷却时间
        /// </summary>
        /// <returns></returns>
        public int GetMacCd()
        {
            // Star 0 uses value[0] and star n uses value[n-1], so star 3 reads value[2]. The float
            // is truncated to int before the map bonus is added.
            int Cd = (int)GetTplWeapon().value[0];
            if (0 < GetStar()) { Cd = (int)GetTplWeapon().value[this.Star - 1]; }
            Cd = WeaponExtraCd(Cd);
            return Cd;
        }

        /// <summary>
        /// 获取神器值(其余类型值)
        /// </summary>
        /// <returns></returns>
        public float GetWeaponValueFloat()
        {
            float Value = GetTplWeapon().value[0];
            if (0 < GetStar()) { Value = GetTplWeapon().value[GetStar() - 1]; }
            return Value;
        }

        private int WeaponExtraCd(int _Cd)
        {
            var Cd = _Cd;
            // The affix value goes through QTool.FloatCelling and is added to the base. For
            // example, base 10 with a result of 2 gives 12.
            var Result = QTool.FloatCelling(MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(19));
            Cd += Result;
            return Cd;
        }

        public float GetCurValue()
        {
            // Same star-based pick as GetWeaponValueFloat, with no map bonus.
            float Value = GetTplWeapon().value[0];
            if (0 < GetStar()) { Value = GetTplWeapon().value[GetStar() - 1]; }
            return Value;
        }

        public int GetId()
        {
            return this.Tid;
        }
        public string GetName()
        {
            return GetTplWeapon().name;
        }
        public int GetStar()
        {
            return this.Star;
        }
        public int GetDurability()
        {
            // At star 0 durability reads as 0, whatever value is stored.
            if (0 < GetStar())
                return this.Durability;
            else
                return 0;
        }
        public bool IsFull()
        {
            // Any star at or above TplWeapon.MaxStar counts as full.
            return GetStar() >= TplWeapon.MaxStar;
        }
        public string GetBattingDesc()
        {
            string Str = string.Empty;
            // The weapon name and a colon are colored, then the template's skill text is appended.
            Str = QTool.ChangeStrColor(GetTplWeapon().name + ":", "#E83654FF");
            Str += GetTplWeapon().skillDesc;
            bool IsBtnUse = GetTplWeapon().IsBtnUse();
            string ShowValue = string.Empty;
            // Button-use weapons show their cooldown as a whole number. Other weapons show their
            // value, and values below 1 are shown as a percentage: 0.25 becomes "25%", while 3
            // stays "3".
            if (IsBtnUse)
            {
                int Value = GetMacCd();
                ShowValue = Value.ToString();
            }
            else
            {
                float float_Value = GetWeaponValueFloat();
                if(float_Value < 1)
                {
                    ShowValue = float_Value * 100 + "%";
                }
                else
                {
                    ShowValue = float_Value + "";
                }
            }
            // Every "[value]" in the skill text is replaced by the chosen figure.
            Str = Str.Replace("[value]", ShowValue);
            return Str;
        }
        public string GetInfoDesc()
        {
            // Star and durability lines are always listed, and each stat line is added only when
            // its value is positive.
            var Str = "星级:" + GetStar() + "\r\n" +
                "耐久度:" + GetDurability() + "\r\n";
            if (0 < GetHp())
            {
                Str += "气血+" + GetHp() + "\r\n";
            }
            if (0 < GetLan(false))
            {
                // Shows the plain value, not the tripled one.
                Str += "怒气+" + GetLan(false) + "\r\n";
            }
            if (0 < GetAtk())
            {
                Str += "攻击力+" + GetAtk() + "\r\n";
            }
            if (0 < GetDef())
            {
                Str += "防御力+" + GetDef() + "\r\n";
            }
            if (0 < GetGold())
            {
                Str += "金币+" + GetGold() + "\r\n";
            }
            if (0 < GetFood())
            {
                Str += "食物+" + GetFood() + "\r\n";
            }
            return Str;
        }
        public int GetAtk()
        {
            // Grows linearly from star 1. For example, atk 10, atkLevel 2 and star 4 give 10 + 3*2
            // = 16; star 0 and star 1 both give the base.
            var Atk = GetTplWeapon().atk;
            if (0 < GetStar())
                Atk += ((GetStar() - 1) * GetTplWeapon().atkLevel);
            return Atk;
        }
        /// <summary>
        /// 获取气总战法
        /// </summary>
        /// <param name="_IsQiZong">是否是气总(×3)</param>
        /// <returns></returns>
        public int GetLan(bool _IsQiZong)
        {
            var Lan = GetTplWeapon().ap;
            if (0 < GetStar())
                Lan += ((GetStar() - 1) * GetTplWeapon().apLevel);
            // GetInfo reports the tripled form for Mp and the plain form for Ap.
            if (_IsQiZong)
            {
                return Lan * 3;
            }
            else
            {
                return Lan;
            }
        }
        public int GetHp()
        {
            var Hp = GetTplWeapon().hp;
            if (0 < GetStar())
                Hp += ((GetStar() - 1) * GetTplWeapon().hpLevel);
            return Hp;
        }

        //暂时没有防御力
        public int GetDef()
        {
            // Always 0, so GetInfoDesc never lists a defense line.
            return 0;
        }
        public int GetFood()
        {
            var Food = GetTplWeapon().food;
            if (0 < GetStar())
                Food += ((GetStar() - 1) * GetTplWeapon().foodLevel);
            return Food;
        }
        public int GetGold()
        {
            var Gold = GetTplWeapon().gold;
            if (0 < GetStar())
                Gold += ((GetStar() - 1) * GetTplWeapon().goldLevel);
            return Gold;
        }

        public int GetInfo(ePlayerProperty _Pro)
        {
            int res = 0;
            // Any property not listed here leaves res at 0.
            switch (_Pro)
            {
                case ePlayerProperty.Hp:
                    res = GetHp();
                    break;
                case ePlayerProperty.Mp:
                    res = GetLan(true);
                    break;
                case ePlayerProperty.Atk:
                    res = GetAtk();
                    break;
                case ePlayerProperty.Ap:
                    res = GetLan(false);
                    break;
                case ePlayerProperty.Food:
                    res = GetFood();
                    break;
                case ePlayerProperty.Gold:
                    res = GetGold();
                    break;
                case ePlayerProperty.Def:
                    res = GetDef();
                    break;
            }
            return res;
        }


        public int[] GetOre()
        {
            return GetTplWeapon().ore;
        }

        public Sprite GetNormalIcon()
        {
            return GetTplWeapon().GetNormalIcon();
        }
        public Sprite GetItemIcon()
        {
            return GetTplWeapon().GetItemIcon();
        }
        public Sprite GetHeroIcon()
        {
            // The hero slot reuses the item icon.
            return GetItemIcon();
        }
        public int GetBgIndex()
        {
            // The background index follows the star level, so star 0 gives index 0.
            return GetStar();
        }
        public string GetGoodNum()
        {
            // The count text returns the weapon name, the same as GetGoodName.
            return GetName();
        }
        public string GetGoodName()
        {
            return GetName();
        }
        #endregion
    }
}
