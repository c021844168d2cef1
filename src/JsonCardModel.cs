/*
 * Wraps one card, identified by Tid and Star, and derives its cost, price, effects, frame sprites
 * and descriptions from template data fetched through the TplTool singleton. The TplCard (Tpl),
 * the TplGeneralCard (Gen) and the frame sprites are loaded on first use and cached. Every effect
 * query goes through GetPowers, which asks Gen for the effect list that matches the current Star
 * and GetHaveLevel. Many virtual members are empty or return defaults, leaving battle-time state
 * to overriding types. Static helpers at the end build descriptions and summed per-type values by
 * pairing each effect with a handler from DealCardPowerFactroy.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class JsonCardModel
    {
        /// <summary>
        /// Template id. A positive value loads a CardInfo template, zero yields an empty TplCard,
        /// and a negative value leaves Tpl null.
        /// </summary>
        public int Tid;
        /// <summary>
        /// Current star level. The constructor and direct assignment store it unchanged, and only
        /// SetStar applies the MaxStar cap.
        /// </summary>
        public int Star;

        /// <summary>
        /// Cache behind Tpl. If the lookup yields nothing, or Tid is negative, it stays null and
        /// the lookup is repeated on each access.
        /// </summary>
        protected TplCard tplModel;

        /// <summary>
        /// Cache behind Gen. A null lookup result is not remembered, so the GeneralCard table is
        /// queried again on the next access.
        /// </summary>
        private TplGeneralCard gen;

        /// <summary>
        /// Description placeholders in groups of three, one group per deal: group i sits at indexes
        /// 3i, 3i+1 and 3i+2. GetSpecialDesc depends on this layout, and nine entries cover three
        /// deals.
        /// </summary>
        List<string> descSpecial = new List<string> {"[numTarget1]","[target1]","[num1]","[numTarget2]","[target2]","[num2]","[numTarget3]","[target3]","[num3]" };

        //卡牌背景
        private Sprite[] kuangImgs;

        /// <summary>
        /// Battle UI controller attached by SetCardUICtr and dropped by ClearExtraInfo.
        /// </summary>
        protected BattleCardUICtr uiCtr;

        public JsonCardModel()
        {

        }

        /// <summary>
        /// Stores both values as given, with no clamp on the star.
        /// </summary>
        public JsonCardModel(int _Tid, int _Star)
        {
            Tid = _Tid;
            Star = _Star;
        }

        //牌的策划模型,重写获取接口，创造对应值的实例。
        public TplCard Tpl
        {
            // Tids below zero match neither branch, so the getter returns null and callers such as
            // GetName would then fail on the dereference.
            get
            {
                if (tplModel == null)
                {
                    if (0 < Tid)
                    {
                        // The as-cast gives null when the stored template is not a TplCard, and
                        // the cache then stays empty.
                        tplModel = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo, Tid) as TplCard;
                    }
                    else if (Tid == 0)
                    {
                        // Id zero produces a default TplCard, so its name, costs and type fields
                        // carry default values.
                        tplModel = new TplCard();
                    }
                }
                return tplModel;
            }

        }

        /// <summary>
        /// 下一星级
        /// </summary>
        public int NextStar {
            get { 
               // Stays within the cap: a Star one below MaxStar gives MaxStar, and a Star already
               // at MaxStar also gives MaxStar.
               return Math.Min(Star + 1, TplCard.MaxStar); 
            }
        }

        /// <summary>
        /// 战役功法专属属性
        /// </summary>
        public TplGeneralCard Gen
        {
            get
            {
                if (gen == null)
                {
                    // Looks in the GeneralCard table under the same Tid that Tpl uses for
                    // CardInfo.
                    gen = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.GeneralCard,Tid) as TplGeneralCard;
                }
                return gen;
            }
        }

        /// <summary>
        /// 获得卡牌的消耗
        /// </summary>
        /// <param name="_Ctr"></param>
        /// <returns></returns>
        public virtual int GetUseValueHaveActor(BattleActorCtr _Ctr)
        {
            // Cards of the QiZong faction are paid in Mp and every other faction in Ap. Both cases
            // resolve through GetStarUseValue at the current Star and upgrade state.
            bool isQiZong =  GetFaction() == eCardFaction.QiZong ;
            int use = 0;
            if (isQiZong)
            {
                use = GetStarUseValue(eCardUseType.Mp, Star,GetHaveLevel());
            }
            else
            {
                use = GetStarUseValue(eCardUseType.Ap, Star, GetHaveLevel());
            }

            return use;
        }

        /// <summary>
        /// 根据星级获取体力or气宗使用值
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        int GetStarUseValue(eCardUseType _Type,int _Star,bool _HaveLevel)
        {
            // Starts from the template's base cost. A non-negative value from Gen.GetPower
            // replaces it, and -1 (or any negative value) keeps the base. Example: a base Ap of 2
            // with GetPower returning 1 gives 1, while GetPower returning -1 gives 2.
            int use = GetBaseUseValue(_Type);
            if (Gen != null)
            {                
                int info = Gen.GetPower(_Star, _HaveLevel);
                if (-1 < info)
                {
                    use = info;
                }
            }
            return use;
        }

        /// <summary>
        /// get卡牌消耗值
        /// </summary>
        /// <param name="_Info"></param>
        /// <param name="_EffectType"></param>
        /// <param name="_EffectValue"></param>
        /// <returns></returns>
        int GetUseChange(int _Info, int _EffectType, float _EffectValue)
        {
            // Effect type 1 turns _EffectValue into an int through QTool.FloatCelling, and every
            // other type returns _Info untouched.
            if (_EffectType == 1)
            {
                return QTool.FloatCelling(_EffectValue);
            }
            return _Info;
        }

        /// <summary>
        /// 获得卡牌基础消耗
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        int GetBaseUseValue(eCardUseType _Type)
        {
            // Any use type other than Ap or Mp falls through with 0.
            int use = 0;

            if (_Type == eCardUseType.Ap)
            {
                use = Tpl.ap;
            }
            else if (_Type == eCardUseType.Mp)
            {
                use = Tpl.mp;
            }
            return use;
        }


        /// <summary>
        /// 获取星级
        /// </summary>
        /// <returns></returns>
        public int GetStar()
        {
            return Star;
        }

        /// <summary>
        /// 获取名字
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return Tpl.GetName();
        }

        /// <summary>
        /// 获取品质
        /// </summary>
        /// <returns></returns>
        public int GetQuality()
        {
            return (int)Tpl.quality;
        }

        /// <summary>
        /// 获取卡牌ID
        /// </summary>
        /// <returns></returns>
        public int GetTid()
        {
            return Tid;
        }

        public eCardType GetCardType()
        {
            return Tpl.type;
        }

        public eCardSubType GetSubType()
        {
            return Tpl.subType;
        }

        public eCardFaction GetFaction()
        {
            return Tpl.faction;
        }


        /// <summary>
        /// 获取描述
        /// </summary>
        /// <returns></returns>
        public string GetDefaultDesc()
        {
            return Tpl.desc;
        }

        /// <summary>
        /// 获得带处理参数的描述
        /// </summary>
        /// <returns></returns>
        public string GetSpecialDesc(BattleActorCtr _Ctr, List<DealCardPower> deals)
        {
            // Replaces, for each deal in order, the three placeholders of its group: number
            // target, target text and number text. A placeholder absent from the text is skipped,
            // and the desc is returned unchanged when deals is empty.
            string desc = GetDefaultDesc();
            int count = deals.Count;
            for (int i = 0; i < count; i++)
            {
                // Base index of deal i's group in descSpecial. Deal 1 uses entries 3, 4 and 5,
                // which are the "2" placeholders.
                var ix = i * 3;
                if (desc.Contains(descSpecial[ix]))
                {
                    desc = desc.Replace(descSpecial[ix], deals[i].GetNumTarget());
                }
                if (desc.Contains(descSpecial[ix + 1]))
                {
                    desc = desc.Replace(descSpecial[ix + 1], deals[i].getTargetOpDesc(true));
                }
                if (desc.Contains(descSpecial[ix + 2]))
                {
                    desc = desc.Replace(descSpecial[ix + 2], deals[i].getNumDesc());
                }
            }
            return desc;
        }

        /// <summary>
        /// 获取价格
        /// </summary>
        /// <returns></returns>
        public virtual int GetPrice()
        {
            // Reads the base template costs, not the Gen override. Example: quality 2, star 3 and
            // mp 7 give 60 + 20 = 80, then 7 / 3 = 2 and 2 × 5 = 10, so the price is 90. Mp takes
            // precedence, and Ap counts only when mp is not positive.
            int price = 30 * GetQuality() + 10 * (GetStar() - 1);

            int mp = GetBaseUseValue(eCardUseType.Mp );
            int ap = GetBaseUseValue(eCardUseType.Ap);
            if (0 < mp)
            {
                // Integer division happens before the multiply, so mp values of 3, 4 and 5 all add
                // 5.
                price = price + mp / 3 * 5;
            }
            else if(0 < ap)
            {
                price = price + ap * 5 ;
            }

            return price;
        }

        /// <summary>
        /// 获得卡牌效果
        /// </summary>
        /// <param name="_Effect"></param>
        /// <returns></returns>
        public BattleEffectModel GetBattleEffect(int _Effect)
        {
            // HaveBattleEffect returns the index of the first matching effect, or -1 when there is
            // none.
            int ix = BattleEffectModel.HaveBattleEffect(GetPowers(), _Effect);
            BattleEffectModel effect = null;
            if (ix != -1)
            {
                effect = GetPowerByIndex(ix);
            }
            return effect;
        }

        /// <summary>
        /// 是否有某数值类型
        /// </summary>
        /// <param name="_NumType"></param>
        /// <returns></returns>
        public bool HaveNumType(int _NumType)
        {
            bool have = false;
            // The bound is re-read each iteration, which calls GetPowers again. A card with no
            // powers returns false.
            for (int i = 0; i < GetEffectCount(); i++)
            {
                BattleEffectModel info = GetPowerByIndex(i);
                if (info.EffectValueType == _NumType)
                {
                    have = true;
                    break;
                }
            }           
            return have;
        }
 
        /// <summary>
        /// 是否具有战斗效果
        /// </summary>
        /// <param name="_Effect"></param>
        /// <returns></returns>
        public bool HaveBattleEffect(int _Effect)
        {
            return GetBattleEffect(_Effect) != null;
        }

        /// <summary>
        /// 是否具有制定触发效果
        /// </summary>
        /// <param name="_Con"></param>
        /// <returns></returns>
        public List<int> HaveBattleEffect(eTriggerCondition _Con)
        {
            List<int> effects = new List<int>();
            // Index 0 is valid only when the power list exists and is non-empty, so cards without
            // powers return an empty list rather than null.
            if (HavePowerInfo(0))
            {
                for (int j = 0; j < GetEffectCount(); j++)
                {
                    if (GetPowerByIndex(j).TriggerCon == _Con)
                        effects.Add(j);
                }
            }
            return effects;
        }

        /// <summary>
        /// 是否存在power索引的数值
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        public bool HavePowerInfo(int _Index)
        {
            // Only the upper bound is checked. A negative index passes, and GetPowerByIndex then
            // returns null through its catch.
            return GetPowers() != null && _Index < GetEffectCount();
        }

        /// <summary>
        /// 数值的数量
        /// </summary>
        /// <returns></returns>
        public int GetEffectCount()
        {
            int count = 0;
            if (GetPowers() != null)
                count = GetPowers().Count;
            return count;
        }
        
        /// <summary>
        /// 档牌数值
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        public BattleEffectModel GetEffect(int _Index)
        {
            if (HavePowerInfo(_Index))
            {
                return GetPowerByIndex(_Index);
            }
            return null;
        }


        /// <summary>
        /// 获得卡牌加强参数
        /// </summary>
        /// <returns></returns>
        public virtual List<BattleEffectModel> GetPowers()
        {
            // Depends on Star and GetHaveLevel, so changing either changes the list every effect
            // query sees. Returns null when no GeneralCard template exists.
            if(Gen!=null)
                return Gen.GetBattleEffect(Star, GetHaveLevel());           

            return null;
        }

        /// <summary>
        /// 获取卡牌某个作用力信息
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        public BattleEffectModel GetPowerByIndex(int _Index)
        {
            BattleEffectModel model;
            try
            {
                // Any exception, whether from a null list or an out-of-range index, is caught
                // here, logged, and turned into a null result.
                model = GetPowers()[_Index];
            }
            catch
            {
                Debug.Log("索引太大？");
                model = null;
            }
            return model;
        }

        /// <summary>
        /// 额外注入卡牌力量
        /// </summary>
        /// <returns></returns>
        public BattleEffectModel GetAddPower()
        {
            // The extra power depends on Star only, not on the upgrade state.
            if(Gen!=null)
                return Gen.GetAddPower(Star);
            return null;
        }

        /// <summary>
        /// 获得卡牌图片
        /// </summary>
        /// <returns></returns>
        public Sprite[] GetCardImg()
        {
            return Tpl.GetCardIcon();
        }

        /// <summary>
        /// 获得卡牌边框
        /// </summary>
        /// <returns></returns>
        public Sprite[] GetKuangImg()
        {
            // Built once from type, subtype and faction, then cached for the life of this
            // instance.
            if (kuangImgs == null)
            {
                //加载背景图
                eCardType type = GetCardType();
                eCardSubType sub = GetSubType();
                eCardFaction fac = GetFaction();
                
                kuangImgs = SpriteGetTool.GetCardBgInfo(type, sub, fac);
            }
            return kuangImgs;
        }

        /// <summary>
        /// 设计星级
        /// </summary>
        /// <param name="_Star"></param>
        public void SetStar(int _Star)
        {
            // Only the upper bound is clamped, so zero or negative stars are stored as given.
            if (TplCard.MaxStar < _Star)
            {
                _Star = TplCard.MaxStar;
            }
            Star = _Star;
        }

        /// <summary>
        /// 设置是否升级
        /// </summary>
        /// <param name="_Have"></param>
        public virtual void SetHaveLevel(bool _Have)
        {
        }

        /// <summary>
        /// 设置卡牌带控制器
        /// </summary>
        /// <param name="_UICtr"></param>
        public void SetCardUICtr(BattleCardUICtr _UICtr)
        {
            uiCtr = _UICtr;
        }

        /// <summary>
        /// 获取卡牌控制器
        /// </summary>
        /// <returns></returns>
        public BattleCardUICtr GetCardUICtr()
        {
            return uiCtr;
        }


        /// <summary>
        /// 是否与此牌同一种类
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public bool IsBelongType(int _Type)
        {
            // The three card attributes are compared as ints against _Type. A _Type of 0 matches
            // every card, and an active IsAllType special effect also makes any type match.
            bool state = (int)GetCardType() == _Type 
                || (int)GetSubType() == _Type 
                || (int)GetFaction() == _Type
                || _Type == 0;
            return state || HaveBattlingSpeicalEffect(eCardSpeicalType.IsAllType);
        }

        /// <summary>
        /// 与A卡同门派
        /// </summary>
        /// <param name="_Card"></param>
        /// <returns></returns>
        public bool SameSubType(JsonCardModel _Card)
        {
            // Asks the other card whether it belongs to this card's subtype, so the IsAllType
            // effect that counts is the other card's.
            bool state = _Card.IsBelongType((int)GetSubType());
            return state || _Card.HaveBattlingSpeicalEffect(eCardSpeicalType.IsAllType);
        }
        /// <summary>
        /// 与A卡同流派
        /// </summary>
        /// <param name="_Card"></param>
        /// <returns></returns>
        public bool SameFacType(JsonCardModel _Card)
        {
            bool state = _Card.IsBelongType((int)GetFaction());
            return state|| _Card.HaveBattlingSpeicalEffect(eCardSpeicalType.IsAllType);
        }

        /// <summary>
        /// 战斗中的高级效果
        /// </summary>
        /// <param name="_Type"></param>
        public virtual void OpBattlingSpeicalEffect(eCardSpeicalType _Type,bool _Remove=false)
        {

        }
        public virtual bool HaveBattlingSpeicalEffect(eCardSpeicalType _Type)
        {
            return false;
        }

        /// <summary>
        /// 牌是否具有某种接触条件
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public bool HaveSpeicalEffect(eTriggerCondition _Type)
        {
            // Returns true at the first effect whose trigger condition matches, and false for
            // cards without effects.
            if (0 < GetEffectCount())
            {
                for(int i=0;i< GetEffectCount();i++)
                if (GetPowerByIndex(i).TriggerCon == _Type)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 注入战斗额外属性
        /// </summary>
        /// <param name="_Value"></param>
        public virtual void OpExtraUse(int _Value)
        {

        }

        public virtual void OpZhaoHuanRound(int _Round)
        {

        }

        public virtual int GetZhaoHuanRound()
        {
            return 0;
        }

        /// <summary>
        /// 获得战斗消耗额外值
        /// </summary>
        /// <returns></returns>
        public virtual int GetExtraUse()
        {
            return 0;
        }

        /// <summary>
        /// 清除临时消耗挂件
        /// </summary>
        public virtual void ClearExtraInfo()
        {
            // The base version only drops the UI controller, while overrides may clear more battle
            // state.
            uiCtr = null;
        }

        /// <summary>
        /// 升级
        /// </summary>
        /// <returns></returns>
        public string UpgradeStar()
        {
            string str = string.Empty;
            // Returns a rich-text message for display either way. The star rises by exactly one,
            // and only below MaxStar.
            bool upgrade = Star < TplCard.MaxStar;
            if (!upgrade)
            {
                str = "卡牌" + QTool.ChangeStrColor("满级", "#E83654FF") + ",无法升级";
            }
            if (upgrade)
            {
                SetStar(Star + 1);
                str = "修炼武学: " + QTool.ChangeStrColor(GetName(), "#59E800FF") + "成功";
            }
            return str;
        }

        /// <summary>
        /// 升级等级
        /// </summary>
        /// <returns></returns>
        public virtual string UpgradeLevel()
        {
            return string.Empty;
        }

        /// <summary>
        /// 出牌
        /// </summary>
        /// <param name="_HaveAnim"></param>
        public virtual void PlayCard(bool _HaveAnim)
        {
            
        }

        /// <summary>
        /// 使用牌附加参数
        /// </summary>
        public virtual void AddPower(BattleEffectModel _Model)
        {

        }

        public virtual int GetPlayCount()
        {
            return 0;
        }
        
        public virtual void TimingCard(object _Info)
        {
            
        }

        public virtual int GetTimingCount()
        {
            return 0;
        }

        public virtual int GetTimingRecoreInfo()
        {
            return 0;
        }

        public bool HaveDamage()
        {
            return BattleEffectModel.GetHaveDamage(GetPowers());
        }

        /// <summary>
        /// 升级信息
        /// </summary>
        /// <returns></returns>
        public TplUpgradeStar GetUpgrade()
        {
            // The next star's upgrade row is looked up. At MaxStar the row for MaxStar itself is
            // returned instead of a row past the cap.
            int star = Star >= TplCard.MaxStar ? TplCard.MaxStar : Star+1;
            var Upgrade = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.UpgradeStar, star) as TplUpgradeStar; 
            return Upgrade;
        }

        /// <summary>
        /// 道具数量
        /// </summary>
        /// <returns></returns>
        public int GetItemNum()
        {
            // A card with no owned item entry reports zero.
            var item = Singleton<GamePlayerMng>.Instance.GetCardItem(Tid) ;
            return item != null ? item.Num : 0;
        }

        /// <summary>
        /// 是否能够进行升级武学操作,
        /// </summary>
        /// <returns></returns>
        public bool CanUpgradeStar()
        {
            var item = Singleton<GamePlayerMng>.Instance.GetCardItem(Tid);
            // Short-circuit order matters: GetUpgrade is queried only when the item exists and the
            // star is below the cap. The upgrade's card count must not exceed the owned number, so
            // owning 3 when 3 are needed passes.
            if (item != null && GetStar() < TplCard.MaxStar && GetUpgrade().card <= item.Num)
            {
                return true;
            }
            return false;
        }

        public bool CanUpgradeLevel()
        {
            return GetStar() < TplCard.MaxStar;
        }

        /// <summary>
        /// 是否进行了升级
        /// </summary>
        /// <returns></returns>
        public virtual bool GetHaveLevel()
        {
            return false;
        }

        /// <summary>
        /// 获得卡牌类型
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string GetCardTypeDesc(int _Type)
        {
            string str = string.Empty;
            // The enums are tried in order (type, subtype, faction), and the first match wins.
            // WaiGong and NeiGong produce no label, so they yield only the suffix, just as
            // unmatched values do.
            if (QTool.CardTypeIs(_Type, typeof(eCardType)))
            {
                eCardType type = (eCardType)_Type;
                if (type != eCardType.WaiGong && type != eCardType.NeiGong)
                {
                    str = QLangeage.TranInfoToStr(type);
                }
            }
            else if (QTool.CardTypeIs(_Type, typeof(eCardSubType)))
            {
                str = QLangeage.TranInfoToStr((eCardSubType)_Type);
            }
            else if (QTool.CardTypeIs(_Type, typeof(eCardFaction)))
            {
                str = QLangeage.TranInfoToStr((eCardFaction)_Type);
            }
            if (string.IsNullOrEmpty(str))
            {
                str = "牌";
            }
            else
            {
                str = str + "牌";
            }
            return str;
        }

        public static List<string> GetCardConDesc(JsonCardModel _Card, BattleActorCtr _Actor)
        {
            // Produces one description entry per condition through DealCardPowerFactroy.
            // GetCardDesc joins these into a single string.
            return DealCardPowerFactroy.GetDescInfo(_Card,_Actor); ;
        }

        public static string GetCardDesc(JsonCardModel _Card, BattleActorCtr _Actor)
        {
            var list = GetCardConDesc(_Card, _Actor);
            return DealCardPowerFactroy.TranConToDesc(list);
        }

        public static string GetCardExploreDesc(JsonCardModel _Card, BattleActorCtr _Actor)
        {
            var val = DealCardPowerFactroy.GetExplainInfo(_Card, _Actor);
            return val;
        }


        /// <summary>
        /// For every effect, a handler chosen by effect type is initialised with this card, the
        /// effect index and the actor. All handlers share one result model, which is null without
        /// an actor. Each handler's values for right types 1 to 5 are added element by element into
        /// one list per type.
        /// </summary>
        public static Dictionary<eCardRightType, List<int>> GetLeftInfo(JsonCardModel _Card, BattleActorCtr _Actor)
        {
            var hestory = new Dictionary<eCardRightType, List<int>>();
            int count = _Card.GetEffectCount();
            DealPowerResoultModel result = null;
            if (_Actor != null)
                result = new DealPowerResoultModel(_Actor);
            for (int i = 0; i < count; i++)
            {
                var effect = _Card.GetEffect(i);
                if (effect == null)
                    continue;
                var card = DealCardPowerFactroy.GetDeal(effect.EffectType);//目标卡牌的效果
                card.Init(_Card, i, _Actor);
                card.SetReturnResoultModel(result);
                // Covers right types 1 through 5 and skips 0.
                for (int k = 1; k < 6; k++)
                {
                    var type = (eCardRightType)k;
                    var source = card.GetLeftValueInfo(type);
                    // A type is recorded only when its value list is non-empty and its first value
                    // is not negative.
                    if (0 < source.Count && 0 <= source[0])
                    {
                        if (!hestory.ContainsKey(type))
                        {
                            hestory.Add(type, new List<int>());
                        }
                        // Padding appends source.Count zeros rather than only the shortfall.
                        // Example: an existing [4] and a source of [1,2] become [4,0,0] and then
                        // [5,2,0].
                        if (hestory[type].Count < source.Count)
                        {
                            for (int n = 0; n < source.Count; n++)
                            {
                                hestory[type].Add(0);
                            }
                        }
                        for (int j = 0; j < source.Count; j++)
                        {

                            hestory[type][j] += source[j];
                        }
                    }
                }
            }
            return hestory;
        }
    }
}
