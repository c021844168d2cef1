/*
 * Holds one achievement template row and turns it into display data. SetCount works out how many
 * tier thresholds a progress count has reached. GetDesc builds a tier's text from the achievement
 * type, the player's current ownership and the threshold value. GetHeroIcon chooses the sprite for
 * the achievement, and the IGoodUI members show it as a goods entry with no count and a fixed
 * background.
 */
using System;
using System.Linq;
using XLua;

namespace JiangHu
{
    public class TplAchievement : TplData,IGoodUI
    {
        public string name { get; set; }
        public string desc { get; set; }
        public int[] number { get; set; }

        public int index { get; set; }

        private int curCount;
        /// <summary>
        /// Set only through the constructor or SetType; it controls which branch GetDesc uses.
        /// </summary>
        private eAchieveType type;

        public TplAchievement()
        {
        }

        public TplAchievement(eAchieveType _Type,int _Id, string _Desc = "", int[] _Num = null)
        {
            type = _Type;
            id = _Id;
            number = _Num;
            desc = _Desc;
            // If no thresholds are supplied, the tiers default to 1 through 5.
            if (_Num != null)
                number = _Num;
            else
                number = new int[] { 1, 2, 3, 4, 5 };
        }

        public void SetType(eAchieveType _Type)
        {
            type = _Type;
        }

        /// <summary>
        /// Counts the thresholds that are less than or equal to the count, so the array does not
        /// have to be sorted. For example, with {1,2,3,4,5} and a count of 3, index becomes 3.
        /// number must not be null.
        /// </summary>
        public void SetCount(int _Count)
        {
            index = 0;
            curCount = _Count;
            for (int i = 0; i < number.Length; i++)
            {
                if (number[i] <= curCount)
                    index++;
            }
        }

        public int GetIndex() { return index; }

        public string GetDesc(int _Index)
        {
            string _desc = desc;
            // An index past the end is clamped to the last tier. With 5 thresholds, index 7 reads
            // number[4].
            if (number.Length <= _Index)
                _Index = number.Length - 1;
            int num = number[_Index];

            switch (type)
            {
                case eAchieveType.Hero:
                    TplHero tplHero01 = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, id) as TplHero;
                    // An owned hero shows "<name>到达<num>星". An unowned one shows "拥有<name>" and
                    // ignores num.
                    if (Singleton<GamePlayerMng>.Instance.HaveHero(id))
                        _desc = tplHero01.alias.ChangeStrColor("#59E800FF") + "到达" + num + "星";
                    else
                        _desc = "拥有" + tplHero01.alias.ChangeStrColor("#59E800FF");
                    break;
                case eAchieveType.Card:
                    TplCard tplCard = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo, id) as TplCard;
                    if (Singleton<GamePlayerMng>.Instance.GetCard(id) == null)
                        _desc = "拥有" + tplCard.GetName().ChangeStrColor("#59E800FF");
                    else
                        _desc = tplCard.GetName().ChangeStrColor("#59E800FF") + "到达" + num + "星";
                    break;
                case eAchieveType.Weapon:
                    TplWeapon tplWeapon = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Weapon, id) as TplWeapon;
                    if (Singleton<GamePlayerMng>.Instance.IsHaveWeapon(id))
                        _desc = tplWeapon.name.ChangeStrColor("#59E800FF") + "到达" + num + "星";
                    else
                        _desc = "拥有" + tplWeapon.name.ChangeStrColor("#59E800FF");
                    break;
                case eAchieveType.Dreamland:
                case eAchieveType.TongJi:
                    string str1 = "[1]";
                    string str2 = "N";
                    // The "[1]" placeholder takes precedence over "N". num selects MapHart[num -
                    // 1] when it is within the list, and otherwise falls back to MapHart[0].
                    // Replace swaps every "N" character in the text. Any other achievement type
                    // returns desc unchanged.
                    if (_desc.Contains(str1))
                    {
                        string tp = QLangeage.MapHart[0];
                        if (num <= QLangeage.MapHart.Count)
                            tp = QLangeage.MapHart[num - 1];
                        _desc = _desc.Replace(str1, tp);
                    }
                    else if (_desc.Contains(str2))
                        _desc = _desc.Replace(str2, num.ToString());
                    break;
            }
            return _desc;
        }

        public override string GetTplName()
        {
            return "achievement";
        }

        public eAchieveType GetAchieveType()
        {
            return type;
        }

        //返回成就Icon图片
        public UnityEngine.Sprite GetHeroIcon()
        {
            string str = id.ToString();
            // Ids 17–19 share icon "16" and id 21 uses "20". For example, id 18 loads "achieve16".
            if (16 < id && id < 20)
                str = "16";
            else if (id == 21)
                str = "20";
            str = "achieve" + str;
            return QLoad.LoadSprite(eABType.GameSprite, str);
        }

        public string GetGoodNum()
        {
            return string.Empty;
        }

        public int GetBgIndex()
        {
            return 1;
        }

        public string GetGoodName()
        {
            return name;
        }

    }
}
