/*
 * Holds the current player's data model and answers the game's queries about it: heroes, cards,
 * weapons, items, treasure maps, dreamland progress, achievements, VIP level and talent bonuses.
 * Init must run first; it stores the JsonPlayerModel, starts the guide manager, installs the map
 * list, wraps each hero in a GameHeroModel kept in dicHeroModel, and then calls UpdateTalent.
 * UpdateTalent turns each owned hero's talent into bonus totals, which the range, price, property
 * and altar lookups later read. Most other methods read the model directly or swap one of its
 * sections for data passed in, so the model is state shared through this class. Many model arrays
 * are read with 1-based ids, converted with id - 1.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace JiangHu
{
    public class GamePlayerMng : Singleton<GamePlayerMng>
    {
        /// <summary>
        /// Only Init assigns this, and nearly every other member dereferences it, so calling them
        /// before Init hits a null model.
        /// </summary>
        public JsonPlayerModel model { get; private set; }
        /// <summary>
        /// Talent stat bonuses, keyed by hero faction and then by property. The eHeroFaction.All
        /// entry is added on top of every faction-specific lookup in GetTalentSelfInfo.
        /// </summary>
        private Dictionary<eHeroFaction, Dictionary<ePlayerProperty, int>> dicSelf;
        /// <summary>
        /// Flat amount subtracted from a card's price, per card faction. UpdateTalent fills it and
        /// GetCardRealPrice reads it.
        /// </summary>
        private Dictionary<eCardFaction, int> cardPriceCut;
        /// <summary>
        /// Extra float range per hero faction, built from talents 105/205/305/405 and read through
        /// GetCardExtraRange.
        /// </summary>
        Dictionary<eHeroFaction, float> cardRange;
        /// <summary>
        /// Per map event type, the summed talent value read by GetEventAddOneRange.
        /// </summary>
        private Dictionary<eMapEventType, float> rangeAddOne;
        /// <summary>
        /// Per altar effect type, the summed talent amount read by GetAltarEffectNum.
        /// </summary>
        private Dictionary<eMapEventEffectType, int> altarEffect;
        public float bossAddExpNum;
        public int foodAddHp;
        public float shopCutScale;
        public float drawCutNum; 
        /// <summary>
        /// Three slots that talents 12, 13 and 14 fill at index id - 12, so talent 13 writes slot
        /// 1.
        /// </summary>
        public float[] dealWeaponCutNum;

    GamePlayerMng()
        {
            // The collections are created once here and reused. Init clears only dicHeroModel, and
            // UpdateTalent clears the rest before rebuilding them.
            dicSelf = new Dictionary<eHeroFaction, Dictionary<ePlayerProperty, int>>();
            cardPriceCut = new Dictionary<eCardFaction, int>();
            cardRange = new Dictionary<eHeroFaction, float>();
            rangeAddOne = new Dictionary<eMapEventType, float>();
            altarEffect = new Dictionary<eMapEventEffectType, int>();
            dealWeaponCutNum = new float[3];
            dicHeroModel = new Dictionary<int, GameHeroModel>();
        }

        public void Init(JsonPlayerModel _Model)
        {
            // Heroes from a previous Init are dropped so the new model's hero list fully replaces
            // them.
            dicHeroModel.Clear();
            model = _Model;
            // The guide is set up before the heroes are added, because UpdateHero reports each
            // hero's card to the guide manager.
            MonoSingleton<QGuideManager>.Instance.Init(_Model.Guide);
            // Passing true swaps in the model's map list itself instead of appending it to an
            // existing one.
            OpMap(_Model.Maps, true);
            foreach(var _KV in model.Heroes)
            {
                UpdateHero(_KV.Value);
            }
            // Runs last, because it reads the heroes just rebuilt in dicHeroModel; any later
            // change to the hero set needs another call before talent bonuses are correct.
            UpdateTalent();
        }
        /// <summary>
        /// Adds up the point values of every event in the given dreamland whose stored achievement
        /// state passes the event's GetCan check. This feeds the event-point achievement built in
        /// GetAchievements.
        /// </summary>
        public int GetDreamlandEventPoint(int _Id)
        {
            int _Num = 0;
            List<TplDreamlandEvent> _List = TplDreamlandEvent.GetTpls(_Id);
            for(int i = 0; i < _List.Count; i++)
            {
                TplDreamlandEvent _Event = _List[i];
                int _State = GetDreamlandEventInfoByEvent(_Event);
                if(_List != null && _Event.GetCan(_State))
                {
                    _Num += _Event.point;
                }
            }
            return _Num;
        }
        /// <summary>
        /// DreamlandFetch is read with the 1-based reward id; a value of 1 means the reward has
        /// been claimed.
        /// </summary>
        public bool GetDreamlandEventState(TplDreamlandReward _Reward)
        {
            return model.DreamlandFetch[_Reward.id - 1] == 1;
        }
        /// <summary>
        /// Marks the reward with this 1-based id as claimed, matching the check in
        /// GetDreamlandEventState.
        /// </summary>
        public void SetDreamlandEventState(int _Id)
        {

            model.DreamlandFetch[_Id - 1] = 1;
        }
        /// <summary>
        /// The event id modulo oneDreamLength gives the event's position inside its own dreamland.
        /// For example, with a length of 10, id 23 reads entry 3.
        /// </summary>
        public int GetDreamlandEventInfoByEvent(TplDreamlandEvent _Event)
        {
            int _Id = _Event.id % TplDreamlandEvent.oneDreamLength;
            return GetDreamlandEventInfo(_Event.dreamland, _Id);
        }
        /// <summary>
        /// Both arguments are 1-based. Any exception while indexing, such as a missing row or an
        /// index past the end, returns 0 instead of propagating.
        /// </summary>
        public int GetDreamlandEventInfo(int _Dreamland,int _Id)
        {          
            int _Num = 0;
            try
            {
                int _Index = _Id - 1;
                _Num = model.DreamlandAchieve[_Dreamland - 1][_Index];
            }
            catch
            {
                _Num = 0;
            }
           
            
            return _Num;
        }
        /// <summary>
        /// A dreamland counts as open when it has stored progress of 0 or more. Dreamland 1 is open
        /// even without progress. Any id above TplDreamland.NowOpenId is closed, and that check
        /// runs last so it overrides the other two.
        /// </summary>
        public bool GetIsOpenDream(int _Id)
        {
            bool _Result = 0 <= GetDreamlandProgress(_Id);
            if (_Id == 1)
            {
                _Result = true;
            }
            if (TplDreamland.NowOpenId < _Id)
            {
                _Result = false;
            }
            return _Result;
        }
        /// <summary>
        /// Scans down from the highest dreamland id and returns the first open one. When none is
        /// open, it falls back to 1.
        /// </summary>
        public int GetDreamlandMaxOpenId()
        {
            int _Id = 1;
            bool _Result = false;
            for (int i = TplDreamland.MaxDreamlandId; 0 < i; i--)
            {
                _Result = GetIsOpenDream(i);
                if (_Result)
                {
                    _Id = i;
                    break;
                }
            }
            return _Id;
        }

        /// <summary>
        /// The deepest floor allowed is progress + 2, capped by the number of floor templates, with
        /// 2 as the minimum. With progress 3 and 10 floors, the result is 5. A dreamland with no
        /// entry has progress -1, which gives 1, so it is raised to 2.
        /// </summary>
        public int GetDreamlandMaxFloor(int _Id)
        {
            int _MaxFloor = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Floor).Count;
            _MaxFloor = Mathf.Min(GetDreamlandProgress(_Id) + 2, _MaxFloor);
            if(_MaxFloor < 2)
            {
                _MaxFloor = 2;
            }
            return _MaxFloor;
        }
        /// <summary>
        /// Up to progress 3 the cap stays at 1 star. Above that it is progress - 2, limited to
        /// TplDreamland.MaxStar; progress 6 gives 4 stars.
        /// </summary>
        public int  GetDreamlandMaxStar(int _Id)
        {
            int _Progress = GetDreamlandProgress(_Id);
            int _MaxStar = 1;
            if(3 < _Progress)
            {
                _MaxStar = _Progress - 2;
            }

            if (TplDreamland.MaxStar < _MaxStar)
            {
                _MaxStar = TplDreamland.MaxStar;
            }
            
            return _MaxStar;
        }
        /// <summary>
        /// Returns -1 when the player has no entry for this dreamland. GetIsOpenDream and the floor
        /// and star limits depend on that sentinel.
        /// </summary>
        public int GetDreamlandProgress(int _Id)
        {
            int _Num = -1;
            if (model.Dreamlands.ContainsKey(_Id))
            {
                _Num = model.Dreamlands[_Id].Progress;
            }
            return _Num;
        }
        public JsonDreamlandModel GetDreamlandModel(int _Id)
        {
            JsonDreamlandModel _Model = null;
            if (model.Dreamlands.ContainsKey(_Id))
            {
                _Model = model.Dreamlands[_Id];
            }
            return _Model;
        }
        /// <summary>
        /// When an entry exists, the model's own AwardFetch list is returned, so changes made by
        /// the caller land in the model. Otherwise a new empty list is returned.
        /// </summary>
        public List<int> GetDreamlandAwardFetch(int _Id)
        {
            List<int> _List = new List<int>();
            if (model.Dreamlands.ContainsKey(_Id))
            {
                _List = model.Dreamlands[_Id].AwardFetch;
            }
            return _List;
        }
        /// <summary>
        /// DreamlandData slot 0 holds the serialized map state and slot 1 holds the player state;
        /// GetDreamlandMap and GetDreamlandPlayer read the same slots.
        /// </summary>
        public void SetDreamlandMap(string _MapStr)
        {
            model.DreamlandData[0] = _MapStr;
        }
        public void SetDreamlandPlayer(string _PlayerStr)
        {
            model.DreamlandData[1] = _PlayerStr;
        }

        public CacheDreamlandMapData GetDreamlandMap()
        {
            string _Str = model.DreamlandData[0];
            return TranMapInfo(_Str);
        }
        /// <summary>
        /// Parses the JSON with Newtonsoft.Json. An empty string, a null string or any
        /// deserialization error gives null, so callers only need a null check.
        /// </summary>
        public CacheDreamlandMapData TranMapInfo(string _Str)
        {
            CacheDreamlandMapData _Map = null;
            if (!string.IsNullOrEmpty(_Str))
            {
                try
                {
                    _Map = Newtonsoft.Json.JsonConvert.DeserializeObject<CacheDreamlandMapData>(_Str);

                }
                catch
                {
                    _Map = null;
                }
            }
            return _Map;
        }
        /// <summary>
        /// Same parsing as TranMapInfo, applied to slot 1. Unreadable or missing data yields null.
        /// </summary>
        public CacheDreamlandPlayerData GetDreamlandPlayer()
        {
            string _Str = model.DreamlandData[1];
            CacheDreamlandPlayerData _Player = null;
            if (!string.IsNullOrEmpty(_Str))
            {
                try
                {
                    _Player = Newtonsoft.Json.JsonConvert.DeserializeObject<CacheDreamlandPlayerData>(_Str);
                }
                catch
                {
                    _Player = null;
                }
            }
            return _Player;
        }
        /// <summary>
        /// Teaching is read with the 1-based dreamland id. When no teaching data has been loaded,
        /// the progress is 0.
        /// </summary>
        public int DreamlandGetTutorialProgress(int _Id)
        {

            if (model.Teaching != null)
            {
                return model.Teaching[_Id - 1];
            }
            return 0;
        }
        /// <summary>
        /// True while fewer tutorial steps are done than this dreamland has tutorial templates. An
        /// id beyond the Teaching list counts as 0 steps done, so the tutorial shows as pending
        /// whenever templates exist.
        /// </summary>
        public bool DreamlandHaveTutorial(int _Id)
        {
            int _Num = 0;
            if (model.Teaching != null && _Id <= model.Teaching.Count)
            {
                _Num = model.Teaching[_Id - 1];
            }
            List<TplTutorialEvent> _TutList = TplTutorialEvent.GetTpls(_Id);
            bool _Result = _Num < _TutList.Count;
            return _Result;
        }

        /// <summary>
        /// Rebuilds every talent bonus from the heroes currently in dicHeroModel. The dictionaries,
        /// bossAddExpNum and foodAddHp are reset first, so the totals come from this pass alone;
        /// the other float fields are only assigned when a matching talent is found.
        /// </summary>
        public void UpdateTalent()
        {
            dicSelf.Clear();
            cardPriceCut.Clear();
            cardRange.Clear();
            rangeAddOne.Clear();
            altarEffect.Clear();
            bossAddExpNum = 0;
            foodAddHp = 0;
            GameHeroModel _Hero = null;
            TplTalent _Talent = null;
            foreach (var _KV in dicHeroModel)
            {
                _Talent = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Talent, _KV.Value.GetTalentId()) as TplTalent;
                _Hero = GetHero(_KV.Key);
                if (_Hero != null)
                {
                    // GetTalentNum(true) gives the main value and GetTalentNum(false) the
                    // secondary one. The int casts truncate toward zero, so a value of 2.7 is
                    // added as 2, while the float cases keep 2.7.
                    float _Up = _Hero.GetTalentNum(true);
                    int _uup = (int)_Up;
                    int _down = (int)_Hero.GetTalentNum(false);
                    // Talent ids below 100, plus 21 and 22, apply to eHeroFaction.All or to global
                    // fields. The hundreds digit of ids 101 to 407 picks the hero faction, and the
                    // last digit picks the effect kind, following the same pattern in each faction
                    // block.
                    switch (_Talent.id)
                    {
                        case 1:
                            OpTalentSlefInfo(eHeroFaction.All, ePlayerProperty.Atk, _uup);
                            OpTalentSlefInfo(eHeroFaction.All, ePlayerProperty.Hp, _down);
                            break;
                        case 2:
                            OpTalentSlefInfo(eHeroFaction.All, ePlayerProperty.Ap, _uup);
                            OpTalentSlefInfo(eHeroFaction.All, ePlayerProperty.Hp, _uup);
                            break;
                        case 3:
                            OpTalentSlefInfo(eHeroFaction.All, ePlayerProperty.Mp, _uup);
                            OpTalentSlefInfo(eHeroFaction.All, ePlayerProperty.Hp, _down);
                            break;
                        case 4:
                            OpTalentSlefInfo(eHeroFaction.All, ePlayerProperty.Gold, _uup);
                            OpTalentSlefInfo(eHeroFaction.All, ePlayerProperty.Food, _down);
                            break;
                        case 21:
                            OpTalentSlefInfo(eHeroFaction.All, ePlayerProperty.Gold, _uup);
                            OpTalentSlefInfo(eHeroFaction.All, ePlayerProperty.Food, _down);
                            break;
                        case 101:
                        case 103:
                            OpTalentSlefInfo(eHeroFaction.HaoXia, ePlayerProperty.Atk, _uup);
                            OpTalentSlefInfo(eHeroFaction.HaoXia, ePlayerProperty.Hp, _down);
                            break;
                        case 102:
                            OpTalentSlefInfo(eHeroFaction.HaoXia, ePlayerProperty.Gold, _uup);
                            OpTalentSlefInfo(eHeroFaction.HaoXia, ePlayerProperty.Hp, _down);
                            break;
                        case 104:
                            OpTalentSlefInfo(eHeroFaction.HaoXia, ePlayerProperty.Ap, _uup);
                            OpTalentSlefInfo(eHeroFaction.HaoXia, ePlayerProperty.Hp, _down);
                            break;
                        case 107:
                            OpTalentSlefInfo(eHeroFaction.HaoXia, ePlayerProperty.Def, _uup);
                            break;
                        case 201:
                        case 203:
                            OpTalentSlefInfo(eHeroFaction.CiKe, ePlayerProperty.Atk, _uup);
                            OpTalentSlefInfo(eHeroFaction.CiKe, ePlayerProperty.Hp, _down);
                            break;
                        case 202:
                            OpTalentSlefInfo(eHeroFaction.CiKe, ePlayerProperty.Gold, _uup);
                            OpTalentSlefInfo(eHeroFaction.CiKe, ePlayerProperty.Hp, _down);
                            break;
                        case 204:
                            OpTalentSlefInfo(eHeroFaction.CiKe, ePlayerProperty.Ap, _uup);
                            OpTalentSlefInfo(eHeroFaction.CiKe, ePlayerProperty.Hp, _down);
                            break;
                        case 207:
                            OpTalentSlefInfo(eHeroFaction.CiKe, ePlayerProperty.Def, _uup);
                            break;
                        case 301:
                        case 303:
                            OpTalentSlefInfo(eHeroFaction.YouXia, ePlayerProperty.Atk, _uup);
                            OpTalentSlefInfo(eHeroFaction.YouXia, ePlayerProperty.Hp, _down);
                            break;
                        case 302:
                            OpTalentSlefInfo(eHeroFaction.YouXia, ePlayerProperty.Gold, _uup);
                            OpTalentSlefInfo(eHeroFaction.YouXia, ePlayerProperty.Hp, _down);
                            break;
                        case 304:
                            OpTalentSlefInfo(eHeroFaction.YouXia, ePlayerProperty.Ap, _uup);
                            OpTalentSlefInfo(eHeroFaction.YouXia, ePlayerProperty.Hp, _down);
                            break;
                        case 307:
                            OpTalentSlefInfo(eHeroFaction.YouXia, ePlayerProperty.Def, _uup);
                            break;
                        case 401:
                        case 403:
                            OpTalentSlefInfo(eHeroFaction.QiZong, ePlayerProperty.Atk, _uup);
                            OpTalentSlefInfo(eHeroFaction.QiZong, ePlayerProperty.Hp, _down);
                            break;
                        case 402:
                            OpTalentSlefInfo(eHeroFaction.QiZong, ePlayerProperty.Gold, _uup);
                            OpTalentSlefInfo(eHeroFaction.QiZong, ePlayerProperty.Hp, _down);
                            break;
                        case 404:
                            OpTalentSlefInfo(eHeroFaction.QiZong, ePlayerProperty.Mp, _uup);
                            OpTalentSlefInfo(eHeroFaction.QiZong, ePlayerProperty.Hp, _down);
                            break;
                        case 407:
                            OpTalentSlefInfo(eHeroFaction.QiZong, ePlayerProperty.Def, _uup);
                            break;
                        case 5://治疗量提升N（100）
                            // Plain assignments: if several heroes have this talent, the last one
                            // visited wins instead of the values adding up like the dictionary
                            // cases.
                            foodAddHp = _uup;
                            break;
                        case 9://BOSS产生经验（0.1）
                            bossAddExpNum = _Up;
                            break;
                        case 16://全部卡牌价格减少N%（0.1）
                            shopCutScale = _Up;
                            break;
                        case 17://每次拉取武将数量N（0.1）
                            drawCutNum = _Up;
                            break;
                        case 6:
                            OpTalentEventSelectRange(eMapEventType.Cave, _Up);
                            break;
                        case 7:
                            OpTalentEventSelectRange(eMapEventType.Altar, _Up);
                            break;
                        case 8:
                            OpTalentEventSelectRange(eMapEventType.TreasureBox, _Up);
                            break;
                        case 15:
                            OpTalentEventSelectRange(eMapEventType.UserUpgrade, _Up);
                            break;
                        case 106:
                            OpTalentCardPrice(eCardFaction.HaoXia, _uup);
                            break;
                        case 206:
                            OpTalentCardPrice(eCardFaction.CiKe, _uup);
                            break;
                        case 306:
                            OpTalentCardPrice(eCardFaction.YouXia, _uup);
                            break;
                        case 406:
                            OpTalentCardPrice(eCardFaction.QiZong, _uup);
                            break;
                        case 105:
                            OpTalentCardRange(eHeroFaction.HaoXia, _Hero.GetTalentNum(true));
                            break;
                        case 205:
                            OpTalentCardRange(eHeroFaction.CiKe, _Hero.GetTalentNum(true));
                            break;
                        case 305:
                            OpTalentCardRange(eHeroFaction.YouXia, _Hero.GetTalentNum(true));
                            break;
                        case 405:
                            OpTalentCardRange(eHeroFaction.QiZong, _Hero.GetTalentNum(true));
                            break;
                        case 18:
                            OpTalentAltarNumInFo(eMapEventEffectType.MaxHp, _uup);
                            break;
                        case 19:
                            OpTalentAltarNumInFo(eMapEventEffectType.HeroAtk, _uup);
                            OpTalentAltarNumInFo(eMapEventEffectType.HeroDef, _down);
                            break;
                        case 20:
                            OpTalentAltarNumInFo(eMapEventEffectType.Gold, _uup);
                            OpTalentAltarNumInFo(eMapEventEffectType.OpFoodPower, _down);
                            break;
                        case 22:
                            OpTalentAltarNumInFo(eMapEventEffectType.Lan, _uup);
                            break;
                        case 12:
                        case 13:
                        case 14:
                            // Talent ids 12 to 14 map to array indexes 0 to 2 of dealWeaponCutNum.
                            dealWeaponCutNum[_Talent.id - 12] = _Up;
                            break;
                   
                    }
                }
            }
        }

        /// <summary>
        /// Returns 0 for event types that no talent affected, so callers can add the result without
        /// checking.
        /// </summary>
        public float GetEventAddOneRange(eMapEventType _Type)
        {
            float _Num = 0f;
            if(rangeAddOne.ContainsKey(_Type))
            {
                _Num = rangeAddOne[_Type];
            }
            return _Num;
        }
        public float GetCardExtraRange(eHeroFaction _Faction)
        {
            float _Num = 0f;
            if (cardRange.ContainsKey(_Faction))
            {
                _Num = cardRange[_Faction];
            }
            return _Num;
        }
        

        /// <summary>
        /// Subtracts the flat talent reduction for the card's faction from the given price. Cards
        /// of a faction with no reduction keep their price unchanged.
        /// </summary>
        public int GetCardRealPrice(CardModel _Card,int _Price)
        {
            eCardFaction _Faction = _Card.GetFaction();
            if(cardPriceCut.ContainsKey(_Faction))
            {
                _Price -= cardPriceCut[_Faction];
            }
            return _Price;
        }
       

        public int GetPlayerExtraInfo(eHeroFaction _Faction, ePlayerProperty _Type)
        {
            int _Num = 0;
            _Num = GetTalentSelfInfo(_Faction, _Type);
           
            return _Num;
        }

        /// <summary>
        /// Sums the faction's own bonus and the eHeroFaction.All bonus. For example, HaoXia Atk 5
        /// plus All Atk 3 gives 8 for a HaoXia query. Querying eHeroFaction.All itself adds that
        /// entry twice, once from each branch.
        /// </summary>
        private int GetTalentSelfInfo(eHeroFaction _Faction, ePlayerProperty _Type)
        {
            int _Num = 0;
            if (dicSelf.ContainsKey(_Faction))
            {
                if (dicSelf[_Faction].ContainsKey(_Type))
                {
                    _Num += dicSelf[_Faction][_Type];
                }
            }
            if (dicSelf.ContainsKey(eHeroFaction.All))
            {
                if (dicSelf[eHeroFaction.All].ContainsKey(_Type))
                {
                    _Num += dicSelf[eHeroFaction.All][_Type];
                }
            }
            return _Num;
        }

        /// <summary>
        /// Creates missing levels with a zero total and then adds, so several heroes that grant the
        /// same faction and property add up.
        /// </summary>
        private void OpTalentSlefInfo(eHeroFaction _Faction, ePlayerProperty _Type, int _Value)
        {
            if(!dicSelf.ContainsKey(_Faction))
            {
                dicSelf.Add(_Faction, new Dictionary<ePlayerProperty, int>());
            }
            if(!dicSelf[_Faction].ContainsKey(_Type))
            {
                dicSelf[_Faction].Add(_Type, 0);
            }
            dicSelf[_Faction][_Type] += _Value;
        }
        /// <summary>
        /// Adds to the running reduction, starting from 0 for a faction seen for the first time.
        /// </summary>
        private void OpTalentCardPrice(eCardFaction _Faction, int _Num)
        {
            if (!cardPriceCut.ContainsKey(_Faction))
            {
                cardPriceCut.Add(_Faction, 0);
            }
            cardPriceCut[_Faction] += _Num;
        }
        private void OpTalentCardRange(eHeroFaction _Faction, float _Range)
        {
            if(!cardRange.ContainsKey(_Faction))
            {
                cardRange.Add(_Faction, 0f);
            }
            cardRange[_Faction] += _Range;
        }
        private void OpTalentEventSelectRange(eMapEventType _Type, float _Range)
        {
            if (!rangeAddOne.ContainsKey(_Type))
            {
                rangeAddOne.Add(_Type, 0f);
            }
            rangeAddOne[_Type] += _Range;
        }
        public int GetAltarEffectNum(eMapEventEffectType _Type)
        {
            int _Num = 0;
            if (altarEffect.ContainsKey(_Type))
            {
                _Num = altarEffect[_Type];
            }
            return _Num;
        }

        /// <summary>
        /// Adds to the running altar amount for this effect type, starting from 0.
        /// </summary>
        private void OpTalentAltarNumInFo(eMapEventEffectType _Type, int _Num)
        {
            if (!altarEffect.ContainsKey(_Type))
            {
                altarEffect.Add(_Type, 0);
            }
            altarEffect[_Type] += _Num;
        }






        /// <summary>
        /// True as soon as any unclaimed achievement award has a point threshold at or below the
        /// player's AchievePoint. With no AchieveFetch data, GetAchieveInfo returns nothing, so the
        /// result is false.
        /// </summary>
        public bool HaveAchieveGet()
        {
            bool _Have = false;
            List<TplAchievementAwards> _List = GetAchieveInfo();
            for(int i=0; i<_List.Count; i++)
            {
                if(_List[i].point <= model.AchievePoint)
                {
                    _Have = true;
                    break;
                }
            }
            return _Have;
        }
        /// <summary>
        /// Any mail present counts as something to collect; MailInfo or its list being null counts
        /// as none.
        /// </summary>
        public bool HaveEmailGet()
        {
            bool _Have = false;
            if(model.MailInfo != null && model.MailInfo.Mail != null )
            {
                _Have = 0 < model.MailInfo.Mail.Count;
            }
            return _Have;
        }
        public void UpdateReplay(List<JsonReplayModel> _Replays)
        {
            model.Replay = _Replays;
        }

        public void UpdateStroy(Dictionary<int, JsonStoryModel> _Info)
        {
            model.StoryInfo = _Info;
        }
        /// <summary>
        /// Sets the story's Fetch flag to 1. Story ids missing from StoryInfo are ignored.
        /// </summary>
        public void FetchStoryStroy(int _StroyId)
        {
            if (model.StoryInfo.ContainsKey(_StroyId))
            {
                model.StoryInfo[_StroyId].Fetch = 1;
            }
        }

        /// <summary>
        /// A story with no model reports status 0.
        /// </summary>
        public int GetStroyStatus(int _StoryId)
        {
            JsonStoryModel _Model = GetStroyModel(_StoryId);
            if (_Model != null)
            {
                return _Model.GetStatus();
            }

            return 0;
        }
        public JsonStoryModel GetStroyModel(int _StoryId)
        {
            if (model.StoryInfo.ContainsKey(_StoryId))
            {
                return model.StoryInfo[_StoryId];
            }
                return null;
        }
        public int GetHaveHeroCount()
        {
            return dicHeroModel.Count;
        }
        /// <summary>
        /// A hero the player does not own reports 1 star, not 0.
        /// </summary>
        public int GetHeroStar(int _HeroId)
        {
            int _Star = 1;
            if (HaveHero(_HeroId))
            {
                _Star = GetHero(_HeroId).GetStar();
            }
            return _Star;
        }
        public bool HaveHero(int _Id)
        {
            return dicHeroModel.ContainsKey(_Id);
        }
        /// <summary>
        /// Wraps the JSON in a new GameHeroModel and replaces any existing wrapper with the same
        /// id, so earlier references to the old wrapper stop seeing updates. The hero's card is
        /// then reported to the guide manager when a hero template exists.
        /// </summary>
        public void UpdateHero(JsonHeroModel _Model)
        {
            GameHeroModel _Hero = new GameHeroModel(_Model);
            int _Id = _Hero.GetId();
            if (!dicHeroModel.ContainsKey(_Id))
            {
                dicHeroModel.Add(_Id, _Hero);
            }
            else {
                dicHeroModel[_Id] = _Hero;
            }
            if(_Hero.GetTplHero() != null)
            {
                MonoSingleton<QGuideManager>.Instance.SeeCard(_Hero.GetTplHero().card);
            }
        }
        public void HeroCancleWeapon(int _HeroId)
        {
            if (HaveHero(_HeroId))
            {
                GetHero(_HeroId).CancleWeapon();
            }
        }
        /// <summary>
        /// The weapon id doubles as an eWeaponType. A weapon can be held by only one hero:
        /// whichever hero currently has that type loses it in both its wrapper and its JSON
        /// WeaponId. If several heroes match, the last one found in the loop is the one cleared.
        /// </summary>
        public void HeroEquipWeapon(int _HeroId, int _WeaponId)
        {
            eWeaponType _Type = (eWeaponType)_WeaponId;
            GameHeroModel _OldHero = null;
            foreach (var _KV in dicHeroModel)
            {
                if (_KV.Value.IsHaveWeapon(_Type))
                {
                    _OldHero = dicHeroModel[_KV.Key];
                }
            }
            if (_OldHero != null)
            {
                _OldHero.CancleWeapon();
                if (model.Heroes.ContainsKey(_OldHero.GetId()))
                {
                    JsonHeroModel _HeroModel = model.Heroes[_OldHero.GetId()];
                    _HeroModel.WeaponId = 0;
                }
            }
            // The new hero gets the weapon only when the player owns it and owns the hero. The
            // earlier holder has already been cleared either way.
            JsonWeaponModel _Weapon = GetWeapon(_WeaponId);
            if (_Weapon != null && HaveHero(_HeroId))
            {
                GetHero(_HeroId).SetWeapon(_WeaponId);
            }
        }
        public void HeroUpgradeStar(int _HeroId, int _Star)
        {
            if (HaveHero(_HeroId))
            {
                GetHero(_HeroId).UpdateStar(_Star);
            }
        }
        public bool HeroHaveWeapon(int _Hero)
        {
            return (HeroGetWeapon(_Hero) != null);
        }
        public JsonWeaponModel HeroGetWeapon(int _HeroId)
        {
            JsonWeaponModel _Model = null;
            GameHeroModel _Hero = GetHero(_HeroId);
            if (_Hero != null)
            {
                _Model = _Hero.GetGameWeaponModel();
            }
            return _Model;
        }

        /// <summary>
        /// Owned heroes keyed by hero id. Init and UpdateHero fill it, and UpdateTalent, the hero
        /// queries and the sort keys read it.
        /// </summary>
        private Dictionary<int, GameHeroModel> dicHeroModel;


        public GameHeroModel GetHero(int _HeroId)
        {
            if (dicHeroModel.ContainsKey(_HeroId))
            {
                return dicHeroModel[_HeroId];
            }
            return null;
        }
        /// <summary>
        /// Hero fragment items share the item table, offset by TplHero.HeroItemAdd from the hero
        /// id. GetGood already returns null for a count of 0.
        /// </summary>
        public JsonItemModel GetHeroItem(int _Heroid)
        {
            int _Id = _Heroid + TplHero.HeroItemAdd;
            return GetGood(_Id);
        }
        public bool HaveHeroItem(int _HeroId)
        {
            JsonItemModel _Model = GetHeroItem(_HeroId);
            return _Model != null && 0 < _Model.Num;

        }

        /// <summary>
        /// Returns a copy of the HeroIds of the first team whose Index matches, or an empty list
        /// when no team matches or there are no teams.
        /// </summary>
        public List<int> GetArmyHeros(int _Index)
        {
            List<int> _List = new List<int>();
            if (model.Teams != null)
            {
                foreach (var _Team in model.Teams)
                {
                    if (_Team.Index == _Index)
                    {
                        _List = _Team.HeroIds.ToList();
                        break;
                    }
                }
            }
            return _List;
        }
        public void UpdateArmyHero(List<JsonTeamModel> _Teams)
        {
            model.Teams = _Teams;
        }

        /// <summary>
        /// Concatenates the hero ids of every team whose first slot is non-zero. A team with 0 in
        /// its first slot is skipped whole, even if later slots hold heroes.
        /// </summary>
        public List<int> GetArmyHeroIds()
        {
            List<int> _List = new List<int>();
            for (int i = 0; model.Teams != null && i < model.Teams.Count; i++)
            {
                JsonTeamModel _Team = model.Teams[i];
                if (_Team.HeroIds != null && 0 < _Team.HeroIds.Count)
                {
                    if (_Team.HeroIds[0] != 0)
                        _List.AddRange(_Team.HeroIds);
                }
            }
            return _List;
        }

        public Dictionary<int, GameHeroModel> GetHeros()//拉取后武将筛选
        {
            return dicHeroModel;
        }
        /// <summary>
        /// Shared result buffer for GetHaveHeros and GetAllHeros. Each call clears it and then
        /// points it at the newly sorted list it returns, so a caller that keeps a returned list
        /// sees it emptied by the next call unless it copies it.
        /// </summary>
        private List<int> listModel = new List<int>();
        /// <summary>
        /// Owned hero ids of the faction, ordered by SortHero.
        /// </summary>
        public List<int> GetHaveHeros(eHeroFaction _Faction)//拉取前武将筛选
        {
            listModel.Clear();
            foreach (var _KV in dicHeroModel)
            {
                if (_KV.Value.BelongToFaction(_Faction))
                {
                    listModel.Add(_KV.Key);
                }
            }
            listModel = SortHero(listModel);
            return listModel;
        }
        /// <summary>
        /// Lists ids from the caller's dictionary that belong to the faction and whose faction is
        /// open in TplHero.OpenFaction. _HaveCount counts how many of those the player owns, so the
        /// caller can show owned versus total.
        /// </summary>
        public List<int> GetAllHeros(eHeroFaction _Faction, Dictionary<int, GameHeroModel> _DicHeros, out int _HaveCount)
        {
            listModel.Clear();
            _HaveCount = 0;
            foreach (var _KV in _DicHeros)
            {
                if (_KV.Value.BelongToFaction(_Faction) && TplHero.OpenFaction(_KV.Value.GetFaction()))
                {
                    listModel.Add(_KV.Key);
                    if (HaveHero(_KV.Key))
                    {
                        _HaveCount++;
                        if (!listModel.Contains(_KV.Key))
                        {
                            listModel.Add(_KV.Key);
                        }
                    }
                }
            }
            listModel = SortHero(listModel);
            return listModel;
        }

        ///英灵正常排序
        /// 1已有
        /// 2可升级
        /// 4当前剧情点开
        /// 5有没有所属的三战领取
        /// 后面是按照颜色排序
        /// 在按照英灵ID排序
        private List<int> SortHero(List<int> _Heros)
        {
            // Each descending key puts true or larger values first, so owned heroes come before
            // unowned ones, then the later keys break ties in order. The final ascending hero id
            // makes the order stable for equal heroes.
            return _Heros.OrderByDescending(hero => HaveHero(hero))
                .ThenByDescending(TplHero.HeroCanUpgrade)
                .ThenByDescending(GameHeroRightStoryUICtr.HaveStroyFinsh)
                .ThenByDescending(GameHeroRightMaiUICtr.ArmyHaveInfo)
                .ThenByDescending(hero => TplHero.GetTpl(hero).GetBgIndex())
                .ThenByDescending(hero => HaveHeroItem(hero))
                .ThenBy(hero => hero)
                .ToList();
        }
        /// <summary>
        /// Keeps owned heroes of the faction whose quality is at least _Qua in enum order; the
        /// default Blue sets the minimum.
        /// </summary>
        public Dictionary<int, GameHeroModel> GetHeros(eHeroFaction _Faction, eThreeQuationType _Qua = eThreeQuationType.Blue)
        {
            Dictionary<int, GameHeroModel> _Heros = new Dictionary<int, GameHeroModel>();
            Dictionary<int, GameHeroModel> _Dics = GetHeros();
            foreach (var _KV in _Dics)
            {
                if (_Qua <= _KV.Value.GetQuality() && _KV.Value.BelongToFaction(_Faction))
                {
                    _Heros.Add(_KV.Key, _Dics[_KV.Key]);
                }
            }
            return _Heros;
        }
        /// <summary>
        /// Null when equipment data is missing or the slot is empty.
        /// </summary>
        public JsonEquipModel GetRobotEquipBySlotId(int _Id)
        {
            if(model.Equips != null && model.Equips.SlotList.ContainsKey(_Id))
            {
                return model.Equips.SlotList[_Id];
            }
            return null;
        }
        public void UpdateArenaInfo(JsonArenaInfoModel _Model)
        {
            model.ArenaInfo = _Model;
        }
        public JsonArenaInfoModel GetArenaInfo()
        {
            return model.ArenaInfo;
        }


        /// <summary>
        /// Replaces both the main-id field and the whole list; GetMainGundam then looks the id up
        /// in that list.
        /// </summary>
        public void AddGundamRes(int _MainGundam, List<JsonGundamModel> _Modes)
        {
            model.MainGundam = _MainGundam;
            model.Gundam = _Modes;
        }

        public void UpdateRobotEquip(Dictionary<int,JsonEquipModel> _Dic)
        {
            model.Equips.SlotList = _Dic;
        }

        /// <summary>
        /// Replaces the stored entry with the same Id at its existing position. An id not already
        /// present is neither added nor sorted. The new entry's two hero lists are then sorted so
        /// that empty slots (id 0) move to the end.
        /// </summary>
        public void UpdateGundam(JsonGundamModel _Gundam)
        {
            JsonGundamModel _OldGundam = GetGundamById(_Gundam.Id);
            int _Index = model.Gundam.IndexOf(_OldGundam);
            if(-1 < _Index)
            {
                model.Gundam[_Index] = _Gundam;
                _Gundam.Hero1.Sort(CompareHero);
                _Gundam.Hero2.Sort(CompareHero);
            }
        }
        /// <summary>
        /// Treats 0 as larger than any id and every pair of non-zero ids as equal. List.Sort is not
        /// stable, so the relative order of non-zero ids may change.
        /// </summary>
        private int CompareHero(int _X,int _Y)
        {
            int _Num = 0;
            if(_X == 0)
            {
                _Num = 1;
            }
            else if(_Y == 0)
            {
                _Num = -1;
            }
            return _Num;
        }

        public JsonGundamModel GetMainGundam()
        {
            return GetGundamById(GetMainGundamId());
         }

        /// <summary>
        /// A linear scan that keeps the last match, returning null when nothing matches.
        /// </summary>
        public JsonGundamModel GetGundamById(int _Id)
        {
            JsonGundamModel _Model = null;
            for (int i = 0; i < model.Gundam.Count; i++)
            {
                if (model.Gundam[i].Id == _Id)
                {
                    _Model = model.Gundam[i];
                }
            }
            return _Model;
        }

        public int GetMainGundamId()
        {
            return model.MainGundam;
        }

        /// <summary>
        /// Returns the slot ids whose equipment template type equals _Type. Empty slots and
        /// equipment without a template are skipped.
        /// </summary>
        public List<int> GetRobotPageEquips(int _Type)
        {
            List<int> _List = new List<int>();
            foreach (var _KV in model.Equips.SlotList)
            {
                if (_KV.Value != null)
                {
                    if (_KV.Value.Tpl != null && _KV.Value.Tpl.type == _Type)
                    {
                        _List.Add(_KV.Key);
                    }
                }
            }
            return _List;
        }

        public bool IsHaveCard(int _Id)
        {
            return GetCard(_Id) != null;
        }
        public JsonCardModel GetCard(int _Id)
        {
            if(model.Cards.ContainsKey(_Id))
            {
                return model.Cards[_Id];
            }
            return null;
        }

        public List<JsonCardModel> GetCards()
        {
            return model.Cards.Values.ToList();
        }
        /// <summary>
        /// Cards are keyed by template id. A card whose id is already present is ignored, so the
        /// existing model is kept rather than updated.
        /// </summary>
        public void AddCard(JsonCardModel _Card)
        {
            if(_Card != null)
            {
                int _Tid = _Card.GetTid();
                if(!model.Cards.ContainsKey(_Tid))
                {
                    model.Cards.Add(_Tid, _Card);
                }
            }
        }
        public JsonItemModel GetCardItem(int _CardId)
        {
            int _Id = _CardId + TplCard.CardItemAdd;
            return GetGood(_Id);
        }

        /// <summary>
        /// Weapon fragment items live in the item table at weapon id + TplWeapon.WeaponItemAdd;
        /// GetAllWeaponItemId subtracts the same offset to go back.
        /// </summary>
        public JsonItemModel GetWeaponItem(int _WeaponId)
        {
            int _Id = _WeaponId + TplWeapon.WeaponItemAdd;
            return GetGood(_Id);
        }

        public bool IsHaveWeapon(int _Id)
        {
            return model.Weapons.ContainsKey(_Id);
        }
        public Dictionary<int, JsonWeaponModel> GetAllWeapon()
        {
            return model.Weapons;
        }

        /// <summary>
        /// Only weapons with at least one star count, which is also the value GetVipExp uses for
        /// type 5.
        /// </summary>
        public int GetWeaponCount()
        {
            int _Num = 0;
            foreach(var _KV in model.Weapons)
            {
                if(0 < _KV.Value.GetStar())
                {
                    _Num++;
                }
            }
            return _Num;
        }
        /// <summary>
        /// A weapon can be equipped only when it has a star and durability left. The result is a
        /// new dictionary that shares the weapon models.
        /// </summary>
        public Dictionary<int, JsonWeaponModel> GetAllCanEquipWeapon()
        {
            Dictionary<int, JsonWeaponModel> _Dic = new Dictionary<int, JsonWeaponModel>();
            foreach (var _KV in model.Weapons)
            {
                if (0 < _KV.Value.GetStar() && 0 < _KV.Value.GetDurability())
                {
                    _Dic.Add(_KV.Key, model.Weapons[_KV.Key]);
                }
            }
            return _Dic;
        }

        /// <summary>
        /// Lists weapon ids for every stored weapon-fragment item. Unlike GetGoods, this one does
        /// not check the count.
        /// </summary>
        public List<int> GetAllWeaponItemId()
        {
            List<int> _List = new List<int>();
            foreach (KeyValuePair<int, JsonItemModel> _KP in model.Items)
            {
                if (_KP.Value.GetGoodType() == eGoodType.WeaponItem)
                {
                    _List.Add(_KP.Key - TplWeapon.WeaponItemAdd);
                }
            }
            return _List;
        }

        public JsonWeaponModel GetWeapon(int _Id)
        {
            JsonWeaponModel _Model = null;
            if(IsHaveWeapon(_Id))
            {
                _Model = model.Weapons[_Id];
            }
            return _Model;
        }

        /// <summary>
        /// Inserts a new weapon or overwrites the existing one with the same id.
        /// </summary>
        public void AddWeapon(JsonWeaponModel _Model)
        {
            if (IsHaveWeapon(_Model.GetId()))
            {
                model.Weapons[_Model.GetId()] = _Model;
            }
            else {
                model.Weapons.Add(_Model.GetId(), _Model);
            }
        }

        /// <summary>
        /// Only maps whose IsCan passes are kept. They are sorted by quality, highest first, and
        /// within equal quality by count, highest first. GetConDreamMaps and GetGoods use the same
        /// ordering.
        /// </summary>
        public List<JsonMapModel> GetAllMaps()
        {
            List<JsonMapModel> _Model = new List<JsonMapModel>();
            for(int i=0; i <model.Maps.Count; i++)
            {
                if(model.Maps[i].IsCan())
                {
                    _Model.Add(model.Maps[i]);
                }
            }
            _Model.Sort((a, b) => {
                int _Num = b.GetGoodQuality().CompareTo(a.GetGoodQuality());
                if(_Num == 0)
                {
                    _Num = b.GetGoodNum().CompareTo(a.GetGoodNum());
                }
                return _Num;
            });
            return _Model;
        }

        /// <summary>
        /// Same as GetAllMaps, limited to maps whose Tid equals the given id.
        /// </summary>
        public List<JsonMapModel> GetConDreamMaps(int _Id)
        {
            List<JsonMapModel> _Maps = new List<JsonMapModel>();
            for (int i = 0; i < model.Maps.Count; i++)
            {
                JsonMapModel _Map = model.Maps[i];
                if(_Map.Tid == _Id && _Map.IsCan())
                {
                    _Maps.Add(_Map);
                }
            }
                _Maps.Sort((a, b) =>
                {
                    int _Num = b.GetGoodQuality().CompareTo(a.GetGoodQuality());
                    if (_Num == 0)
                    {
                        _Num = b.GetGoodNum().CompareTo(a.GetGoodNum());
                    }
                    return _Num;
                });
            return _Maps;
        }

        /// <summary>
        /// -1 acts as a wildcard for either star or quality. Unlike GetAllMaps, this skips the
        /// IsCan filter and keeps the stored order. Map models are returned as JsonItemModel.
        /// </summary>
        public List<JsonItemModel> GetMaps(int _Star,int _Qua)
        {
            List<JsonItemModel> _List = new List<JsonItemModel>();
            for(int i=model.Maps.Count, j=0; j <i; j++)
            {
                JsonMapModel _Model = model.Maps[j];

                if (_Model.Star == _Star || _Star == -1)
                {
                    if ((int)_Model.Quality == _Qua || _Qua == -1)
                    {
                        _List.Add(_Model);
                    }
                }
            }
            return _List;
        }

        /// <summary>
        /// Matches by GetHashCode against each stored map and returns the first index found, or -1
        /// for null or no match.
        /// </summary>
        public int GetMapIndex(JsonMapModel _Map)
        {
            int _Num = -1;
            for(int i=0; _Map != null && i<model.Maps.Count; i++)
            {
                if(model.Maps[i].GetHashCode() == _Map.GetHashCode())
                {
                    _Num = i;
                    break;
                }
            }
            return _Num;
        }
        /// <summary>
        /// Each bag tab gathers several item types, and the Item tab also adds the usable treasure
        /// maps. The combined list is then sorted by quality and count like the map lists. Bag
        /// types with no case return an empty list.
        /// </summary>
        public List<JsonItemModel> GetGoods(eBagType _Type)
        {
            List<JsonItemModel> _List = new List<JsonItemModel>();
            switch(_Type)
            {
                case eBagType.Item:
                    _List.AddRange(GetGoods(eGoodType.NormalItem));
                    _List.AddRange(GetGoods(eGoodType.TreasureMap));
                    List<JsonMapModel> _MapList = GetAllMaps();
                    if(_MapList != null)
                    {
                        for (int i = 0; i < _MapList.Count; i++)
                        {
                            _List.Add(_MapList[i]);
                        }
                    }
                    
                    break;
                case eBagType.Hero:
                    _List.AddRange(GetGoods(eGoodType.HeroItem));
                    _List.AddRange(GetGoods(eGoodType.Hero));
                    break;
                case eBagType.Card:
                    _List.AddRange(GetGoods(eGoodType.Card));
                    _List.AddRange(GetGoods(eGoodType.CardItem));
                    break;
                case eBagType.Drug:
                    _List.AddRange(GetGoods(eGoodType.Drug));
                    break;
                case eBagType.Weapon:
                    _List.AddRange(GetGoods(eGoodType.WeaponItem));
                    _List.AddRange(GetGoods(eGoodType.Are));
                    break;
            }
            _List.Sort((a, b) => {
                int _Num = b.GetGoodQuality().CompareTo(a.GetGoodQuality());
                if(_Num == 0)
                {
                    _Num = b.GetGoodNum().CompareTo(a.GetGoodNum());
                }
                return _Num;
            });
            return _List;
        }
        /// <summary>
        /// -1 for _Qua accepts every quality. Entries with a count of 0 or less are left out even
        /// though they remain stored.
        /// </summary>
        public List<JsonItemModel> GetGoods(eGoodType _Type,int _Qua = -1)
        {
            List<JsonItemModel> _List = new List<JsonItemModel>();
            foreach(var _KV in model.Items)
            {
                if(_KV.Value.GetGoodType() == _Type)
                {
                    if ((int)_KV.Value.GetGoodQuality() == _Qua || _Qua == -1)
                    {
                        if (0 < _KV.Value.Num)
                        {
                            _List.Add(model.Items[_KV.Key]);
                        }
                    }
                }
            }
            return _List;
        }
        /// <summary>
        /// Checks every bag from eBagType.Item up to eBagType.Max (not included) and stops at the
        /// first bag that has something in it.
        /// </summary>
        public bool GetHaveBagGood()
        {
            bool _Have = false;
            for (int i = (int)eBagType.Item; i < (int)eBagType.Max; i++)
            {
                List<JsonItemModel> _List = GetGoods((eBagType)i);
                if (0 < _List.Count)
                {
                    _Have = true;
                    break;
                }
            }
            return _Have;
        }
        /// <summary>
        /// Ids with no stored item, or a count of 0, are skipped, so the result can be shorter than
        /// _Ids.
        /// </summary>
        public List<JsonItemModel> GetGoods(List<int> _Ids)
        {
            List<JsonItemModel> _Goods = new List<JsonItemModel>();
            for(int i=0; i <_Ids.Count; i++)
            {
                JsonItemModel _Model = GetGood(_Ids[i]);
                if(_Model != null)
                {
                    _Goods.Add(_Model);
                }
            }
            return _Goods;
        }
        public int GetGoodNum(int _Id)
        {
            int _Count = 0;
            JsonItemModel _Good = GetGood(_Id);
            if(_Good != null)
            {
                _Count = _Good.Num;
            }
            return _Count;
        }
        /// <summary>
        /// An item with a count of 0 or less is reported as absent, the same as an id that is not
        /// stored.
        /// </summary>
        public JsonItemModel GetGood(int _Id)
        {
            if (model.Items.ContainsKey(_Id))
            {
                JsonItemModel _Model = model.Items[_Id];
                if (0 < _Model.Num)
                {
                    return _Model;
                }
                return null;
            }
            return null;
        }
        /// <summary>
        /// True when the diamond balance covers the cost, including an exact match.
        /// </summary>
        public bool HaveDammon(int _Diammon)
        {
            return _Diammon <= model.Diamond;
        }
        /// <summary>
        /// Adds a signed amount; callers pass a negative value to spend.
        /// </summary>
        public void OpDammon(int _Diammon)
        {
            model.Diamond += _Diammon;
        }
        public void OpGold(int _Gold)
        {
            model.Gold += _Gold;
        }
        public void SetAp(JsonApModel _Ap)
        {
            model.Ap = _Ap;
        }
        /// <summary>
        /// With _Set, the passed list becomes the model's map list. Without it, the entries are
        /// appended and a null list adds nothing.
        /// </summary>
        public void OpMap(List<JsonMapModel> _Map, bool _Set = false)
        {
            if(_Set)
            {
                model.Maps = _Map;
            }
            else
            {
                for (int i = 0; _Map != null && i < _Map.Count; i++)
                {
                    model.Maps.Add(_Map[i]);
                }
            }
        }

        /// <summary>
        /// Stacks onto an existing item with the same Tid through OpNum. Otherwise it stores a new
        /// JsonItemModel built from the incoming one, not the incoming object itself.
        /// </summary>
        public void AddGood(List<JsonItemModel> _List)
        {
            for (int i = 0; _List != null && i < _List.Count; i++)
            {
                JsonItemModel _Item = _List[i];
                if (model.Items.ContainsKey(_Item.Tid))
                {
                    model.Items[_Item.Tid].OpNum(_Item.Num);
                }
                else
                {
                    JsonItemModel _I = new JsonItemModel(_Item);
                    model.Items.Add(_I.Tid, _I);
                }
            }
        }
        public void RemoveGood(List<JsonItemModel> _List)
        {
            for (int i = 0; i < _List.Count; i++)
            {
                RemoveGood(_List[i]);
            }
        }
        /// <summary>
        /// Subtracts the count and removes the entry once it reaches 0 or less. Removing an item
        /// that is not held only writes a debug log.
        /// </summary>
        public void RemoveGood(JsonItemModel _Model)
        {
            if (model.Items.ContainsKey(_Model.Tid))
            {
                JsonItemModel _Item = model.Items[_Model.Tid];
                _Item.OpNum(-_Model.Num);
                if (_Item.Num <= 0)
                {
                    model.Items.Remove(_Model.Tid);
                }
            }
            else
            {
                Debug.Log("身上没有物品: " + _Model.Tid + ",怎么丢失");
            }
        }
        /// <summary>
        /// Gives the raw value for one VIP experience source. Type 1 is whole days since account
        /// creation (the time span truncated), types 2, 6 and 7 read achievement counters, type 3
        /// counts owned heroes, type 4 counts cards at TplCard.MaxStar or above, and type 5 counts
        /// weapons with a star. Other types give 0.
        /// </summary>
        public int GetVipExp(int _Type)
        {
            int _Num = 0;
            switch(_Type)
            {
                case 1:
                    DateTime _CtTime = QTool.TranTime(model.CreateTime);
                    TimeSpan _Ts = QApp.GetNowTime(false) - _CtTime;
                    _Num = (int)_Ts.TotalDays;
                    break;
                case 2:
                    _Num = GetAchievePoint(23);
                    break;
                case 3:
                    _Num = GetHeros().Count;
                    break;
                case 4:
                    foreach(var _KV in model.Cards)
                    {
                        if(TplCard.MaxStar <= _KV.Value.GetStar())
                        {
                            _Num++;
                        }
                    }
                    break;
                case 5:
                    _Num = GetWeaponCount();
                    break;
                case 6:
                    _Num = GetAchievePoint(21);
                    break;
                case 7:
                    _Num = GetAchievePoint(17);
                    break;
            }
            return _Num;
        }
        /// <summary>
        /// Each VipExp template's id is used as the source type, and its GetNum turns that raw
        /// value into experience, which is summed across templates.
        /// </summary>
        public int GetVipAllExp()
        {
            int _Num = 0;
            List<TplData> _TplList = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.VipExp);
            for (int i = 0; i < _TplList.Count; i++)
            {
                TplVipExp _Tpl = _TplList[i] as TplVipExp;

                _Num += _Tpl.GetNum(GetVipExp(_Tpl.id));

            }
            return _Num;
        }
        /// <summary>
        /// Picks the tier just below the first one whose exp threshold exceeds the player's total.
        /// With thresholds 0, 100 and 300 and 150 experience, index 2 stops the loop and tier index
        /// 1 is returned. Experience at or past every threshold returns the last tier. This relies
        /// on the tier list being in ascending exp order.
        /// </summary>
        public TplVip GetCurVip()
        {
            int _Level = -1;
            int _Exp = GetVipAllExp();
            List<TplData> _VipList = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Vip);
            for (int i = 0; i < _VipList.Count; i++)
            {
                TplVip _Tpl = _VipList[i] as TplVip;
                if (_Exp < _Tpl.exp)
                {
                    _Level = i - 1;//区间取等于
                    break;
                }
            }
            if (_Level == -1)
            {
                _Level = _VipList.Count - 1;
            }
            return _VipList[_Level] as TplVip;
        }
        /// <summary>
        /// The current tier's level is used as a list index. At or past the last index it returns
        /// the last tier again instead of null.
        /// </summary>
        public TplVip GetNextVip()
        {
            int _Level = GetCurVip().level;
            List<TplData> _VipList = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Vip);
            TplVip _Next = null;
            if(_VipList.Count-1 <= _Level)
            {
                _Next = _VipList[_VipList.Count - 1] as TplVip;
            }
            else
            {
                _Next = _VipList[_Level+1] as TplVip;
            }
            return _Next;

        }
        
        /// <summary>
        /// Builds the achievement rows for one tab, then sorts them by index, highest first.
        /// </summary>
        public List<TplAchievement> GetAchievements(eAchieveType _Type)
        {
            List<TplAchievement> _List = new List<TplAchievement>();
            TplAchievement _TplAchieve = null;
            switch (_Type)
            {
                case eAchieveType.Hero:
                    List<TplData> _HeroList = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.HeroInfo);
                    TplHero _HeroTpl = null;
                    for (int i = 0; i < _HeroList.Count; i++)
                    {
                        _HeroTpl = _HeroList[i] as TplHero;
                        // Only hero templates with ids under 1000 get a row. The row's count is
                        // the hero's star, and unowned heroes keep the default count.
                        if (_HeroTpl.id < 1000)
                        {
                            GameHeroModel _HeroModel = GetHero(_HeroTpl.id);
                            _TplAchieve = new TplAchievement(_Type, _HeroTpl.id, string.Empty);
                            if (_HeroModel != null)
                            {
                                _TplAchieve.SetCount(_HeroModel.GetStar());
                            }
                            _List.Add(_TplAchieve);
                        }
                    }
                    break;
                case eAchieveType.Card:
                    List<TplData> _CardList = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.CardInfo);
                    TplCard _CardTpl = null;
                    for (int i = 0; i < _CardList.Count; i++)
                    {
                        _CardTpl = (TplCard)_CardList[i];
                        // Card ids from 4000 to 6000 inclusive are skipped. Cards for which
                        // IsDefaultCard is true use the thresholds 2 and 3 and report one star
                        // less than they have; others use 1, 2 and 3 with their real star.
                        if (_CardTpl.id < 4000 || 6000 < _CardTpl.id)
                        {
                            JsonCardModel _CardModel = null;
                            int[] _Num = new int[] { 2, 3 };
                            int[] _MaxNum = new int[] { 1, 2, 3 };
                            bool _IsDef = _CardTpl.IsDefaultCard();
                            if (_IsDef)
                            {
                                _TplAchieve = new TplAchievement(_Type, _CardTpl.id, string.Empty, _Num);
                            }
                            else
                            {
                                _TplAchieve = new TplAchievement(_Type, _CardTpl.id, string.Empty, _MaxNum);
                            }
                            
                            if (model.Cards.ContainsKey(_CardTpl.id))
                            {
                                _CardModel = model.Cards[_CardTpl.id];
                                int _Star = _CardModel.GetStar();
                                if(_IsDef)
                                {
                                    _Star -= 1;
                                }
                                _TplAchieve.SetCount(_Star);
                            }
                            _List.Add(_TplAchieve);
                        }

                    }
                    break;
                case eAchieveType.Dreamland:
                    List<TplData> _DreamList = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Dreamland);
                    TplDreamland _DreamTpl = null;

                    string _Str = "幻境进度达到N层";
                    for (int i = 0; i < _DreamList.Count; i++)
                    {
                        _DreamTpl = _DreamList[i] as TplDreamland;
                        // Each dreamland gets two rows. The first takes its count from that
                        // dreamland's stored achievement entry 3, and the second takes it from the
                        // summed event points, with thresholds 20 to 100.
                        _TplAchieve = new TplAchievement(_Type, _DreamTpl.id, _Str, new int[] { 1, 2, 3, 4, 5 });
                        _TplAchieve.SetCount(GetDreamlandEventInfo(_DreamTpl.id, 3));
                        _List.Add(_TplAchieve);
                        _TplAchieve = new TplAchievement(_Type, _DreamTpl.id, "在" + _DreamTpl.name + "中得到事件点N点", new int[] { 20, 40, 60, 80, 100 });
                        _TplAchieve.SetCount(GetDreamlandEventPoint(_DreamTpl.id));
                        _List.Add(_TplAchieve);
                    }
                    break;
                case eAchieveType.Weapon:
                    List<TplData> _WeaponList = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Weapon);
                    TplWeapon _Wea = null;
                    for (int i = 0; i < _WeaponList.Count; i++)
                    {
                        _Wea = (TplWeapon)_WeaponList[i];
                        // Weapon rows get no count.
                        _TplAchieve = new TplAchievement(_Type, _Wea.id, string.Empty);
                        _List.Add(_TplAchieve);
                    }
                    break;
                case eAchieveType.TongJi:
                    List<TplData> _TongJi = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Achieve);
                    // Uses the template objects from TplTool directly and changes their type and
                    // count, so every holder of those templates sees the new values. Counts come
                    // from model.Achievement at the same position as the template.
                    for(int i=0; i<_TongJi.Count; i++)
                    {
                        int _HaveNumb = 0;
                        if(model.Achievement != null)
                        {
                            _HaveNumb = model.Achievement[i];
                        }
                        TplAchievement _Ach = _TongJi[i] as TplAchievement;
                        _Ach.SetType(_Type);
                        _Ach.SetCount(_HaveNumb);
                        _List.Add(_Ach);
                    }
                    break;
            }
            _List.Sort((TplAchievement x, TplAchievement y) =>
            {
                return y.index.CompareTo(x.index);
            });
            return _List;
        }
        /// <summary>
        /// Replaces the three achievement sections with the new data; any references to the old
        /// arrays are no longer used here.
        /// </summary>
        public void UpdtaeAchieveInfo(AchieveInfo _Info)
        {
            model.Achievement = _Info.Achievement;
            model.DreamlandAchieve = _Info.DreamlandAchieve;
            model.AchievePoint = _Info.AchievePoint;
        }
        public void UpdateTaskInfo(JsonTaskModel _Infos)
        {
            model.Tasks = _Infos;
        }
        public void UpdateSteleInfo(Dictionary<int, JsonSteleModel> _Info)
        {
            model.Stele = _Info;
        }
        /// <summary>
        /// True when any unclaimed task (Status 0) has reached its template's target number.
        /// </summary>
        public bool GetTaskStates()
        {
            bool _State = false;
            if(model.Tasks != null && model.Tasks.Task != null)
            {
                List<JsonMissonModel> _TaskList = model.Tasks.Task;
                for (int i = 0; i < _TaskList.Count; i++)
                {
                    JsonMissonModel _Model = _TaskList[i];
                    if (_Model != null && _Model.Status == 0 && _Model.Tpl.number <= _Model.Progress)
                    {
                        _State = true;
                        break;
                    }
                }
            }
            return _State;
        }

        /// <summary>
        /// Produces one state per VIP tier in list order. A tier is Fetch when VipFetch at its
        /// level is 1. Otherwise, if it has a gift, it is unFetch when at or below the current tier
        /// and unEnough above it. Tiers without a gift stay 0. The list is empty when no VIP data
        /// is loaded.
        /// </summary>
        public List<int> GetVipState()
        {
            List<int> _States = new List<int>();
            if (model.Vip != null && model.Vip.VipFetch != null)
            {
                TplVip _CurrentVip = GetCurVip();
                List<TplData> _VipList = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Vip);
                for (int i = 0; i < _VipList.Count; i++)
                {
                    TplVip _Tpl = _VipList[i] as TplVip;
                    int _Num = 0;
                    if (_Tpl.level < model.Vip.VipFetch.Count && model.Vip.VipFetch[_Tpl.level] == 1)
                    {
                        _Num = (int)eFetchState.Fetch;
                    }
                    else if (_Tpl.gift != null)
                    {
                        bool _CanFetch = _Tpl.level <= _CurrentVip.level;
                        _Num = _CanFetch ? (int)eFetchState.unFetch : (int)eFetchState.unEnough;

                    }
                    _States.Add(_Num);
                }
            }
            return _States;
        }
        /// <summary>
        /// Returns the award templates with a positive id that are not marked 1 in the 1-based
        /// AchieveFetch array. With no AchieveFetch, the list is empty.
        /// </summary>
        public List<TplAchievementAwards> GetAchieveInfo()
        {
            List<TplAchievementAwards> _States = new List<TplAchievementAwards>();
            List<TplData> _VipList = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.AchieveAward);
            for (int i = 0; i < _VipList.Count; i++)
            {
                TplAchievementAwards _Tpl = _VipList[i] as TplAchievementAwards;
                if (0 < _Tpl.id && model.AchieveFetch != null && model.AchieveFetch[_Tpl.id - 1] != 1)
                {
                    _States.Add(_Tpl);
                }
            }
            return _States;
        }

        /// <summary>
        /// Marks the award with this 1-based id as claimed, which removes it from GetAchieveInfo.
        /// </summary>
        public void SetAchieveState(int _Id)
        {
            model.AchieveFetch[_Id - 1] = 1;
        }
        /// <summary>
        /// Achievement counters are read with a 1-based id; with no achievement data the counter is
        /// 0.
        /// </summary>
        public int GetAchievePoint(int _Id)
        {
            int _Point = 0;
            if(model.Achievement != null)
            {
                _Point = model.Achievement[_Id-1];
            }
            return _Point;
        }
        /// <summary>
        /// A HeadId of 0 falls back to hero icon 1.
        /// </summary>
        public Sprite GetHeadIcon()
        {
            int _Id = model.HeadId;
            if(_Id == 0)
            {
                _Id = 1;
            }
                return SpriteGetTool.GetHeroIcon(_Id, eHeroIconType.Fang);
        }

        public string GetName()
        {
            return model.Name;
        }
        public void SetName(string _Str)
        {
            model.Name = _Str;
        }
    }
}
