/*
 * Holds one player's saved state for a dreamland run: base info, heroes, cards, equipment, items,
 * passed maps, active tasks, extra cards and battle wins. The constructor creates the collections
 * empty and keeps the event list it is given, and UpdateHeros later rebuilds the hero, card and
 * equipment lists from a DreamPlayerMng. The task methods keep at most one task per eMapTaskType.
 * GetEndDreamScore turns event counts, battle wins, extra cards and equipment levels into a score
 * for each category. The Get* methods flatten card, equipment, hero and weapon ids, including
 * those held by heroes.
 */
using System.Collections.Generic;
using System.Linq;

namespace JiangHu
{
    public class CacheDreamlandPlayerData
    {
        //已经看过后面的关卡
        public bool seeBofire { get; set; }

        //基本信息
        public CachePlayerBase baseInfo { get; set; }

        //拥有英雄
        public List<CacheMapHeroInfo> heros { get; set; }

        //拥有卡牌
        public List<CacheMapCard> cards { get; set; }

        //拥有装备
        public List<CacheMapEquip> equips { get; set; }

        //获取道具信息
        public Dictionary<int, JsonItemModel> dicItem { get; set; }


        //通过的关卡
        public List<JsonMapModel> maps { get; set; }

        //当前的关卡
        public Dictionary<eMapTaskType, MapTaskModel> dicTasks { get; set; }

        //额外的卡
        public List<CacheMapCard> extraCards { get; set; }

        //战斗记录
        public List<MapBattteInfo> listWin { get; set; }

        //走到的第十阶段的两个选项
        public int char1 { get; set; }

        public int char2 { get; set; }

        //下一个卡牌的id
        public int nexCardId { get; set; }

        /// <summary>
        /// The constructor creates this empty; no other member of this class reads or writes it.
        /// </summary>
        public List<int> counts { get; set; }

        /// <summary>
        /// Every collection starts empty, so callers can add to them without null checks; the event
        /// list argument is stored as given in dreamlandAchieve.
        /// </summary>
        public CacheDreamlandPlayerData(List<List<int>> _DreamEvents)
        {
            baseInfo = new CachePlayerBase();
            heros = new List<CacheMapHeroInfo>();
            cards = new List<CacheMapCard>();
            equips = new List<CacheMapEquip>();
            dicItem = new Dictionary<int, JsonItemModel>();
            maps = new List<JsonMapModel>();

            dicItem = new Dictionary<int, JsonItemModel>();

            dicTasks = new Dictionary<eMapTaskType, MapTaskModel>();
            extraCards = new List<CacheMapCard>();
            listWin = new List<MapBattteInfo>();
            counts = new List<int>();
            dreamlandAchieve = _DreamEvents;
        }

        /// <summary>
        /// A public field rather than a property, set only by the constructor argument.
        /// </summary>
        public List<List<int>> dreamlandAchieve;

        /// <summary>
        /// Clears all three lists before filling them, so calling this again replaces the previous
        /// snapshot instead of appending to it. Null entries in the source lists are skipped, so
        /// the cached counts can be smaller than the source counts.
        /// </summary>
        public void UpdateHeros(DreamPlayerMng _Info)
        {
            //更新玩家信息
            heros.Clear();
            cards.Clear();
            equips.Clear();
            for (int i = 0; i < _Info.listHero.Count; i++)
            {
                DreamHeroModel _Hero = _Info.listHero[i];
                CacheMapHeroInfo _Info1 = null;
                if (_Hero != null)
                {
                    _Info1 = _Hero.GetDreamJsonInfo();
                    heros.Add(_Info1);
                }
            }

            for (int i = 0; i < _Info.listCardInfo.Count; i++)
            {
                var _Card = _Info.listCardInfo[i];
                CacheMapCard _Info1 = null;
                if (_Card != null)
                {
                    _Info1 = new CacheMapCard(_Card);
                    cards.Add(_Info1);
                }
            }

            // The keys are copied to a list so the equipment pages can be read by index; equipment
            // order follows the dictionary's key enumeration.
            List<int> _List = _Info.dicEquipPage.Keys.ToList();
            for (int i = 0; i < _List.Count; i++)
            {
                EquipModel _ModelInfo = _Info.dicEquipPage[_List[i]];
                CacheMapEquip _Info1 = null;
                if (_ModelInfo != null)
                {
                    _Info1 = new CacheMapEquip(_ModelInfo);

                    equips.Add(_Info1);
                }
            }
        }

        /// <summary>
        /// A null model is ignored. Because the final assignment always runs, a second task of the
        /// same type replaces the first, so at most one task per type is kept.
        /// </summary>
        public void AddTask(MapTaskModel _Model)
        {
            if (_Model == null)
                return;
            if (!dicTasks.ContainsKey(_Model.type))
            {
                dicTasks.Add(_Model.type, _Model);
            }
            dicTasks[_Model.type] = _Model;
        }

        /// <summary>
        /// Removing a type that has no task does nothing.
        /// </summary>
        public void RemoveTask(eMapTaskType _Task)
        {
            if (dicTasks.ContainsKey(_Task))
            {
                dicTasks.Remove(_Task);
            }
        }

        /// <summary>
        /// Returns 0 for event types that baseInfo.dicEventCount has never recorded.
        /// </summary>
        public int GetSeeDreamlandEventCount(int _Type)
        {
            if (baseInfo.dicEventCount.ContainsKey(_Type))
            {
                return baseInfo.dicEventCount[_Type];
            }
            return 0;
        }

        /// <summary>
        /// Adds up the star value of the NPC template for each recorded win of the given event
        /// type, so it measures difficulty rather than the number of wins. For example, two wins
        /// against NPCs with stars 3 and 2 give 5.
        /// </summary>
        private int GetWinCount(eMapEventType _Type)
        {
            int tempWinCount = 0;
            int tempCount = listWin.Count;
            TplNpc _tmpInfo = null;
            for (int i = 0; i < tempCount; i++)
            {
                if (listWin[i].eventType == _Type)
                {
                    _tmpInfo = TplNpc.GetTpl(listWin[i].npcId);

                    tempWinCount += _tmpInfo.Tpl.star;
                }
            }

            return tempWinCount;
        }

        /// <summary>
        /// 梦境派分数
        /// </summary>

        public int GetEndDreamScore(int _Index)
        {
            // _Index selects the scoring category. Any index outside 0 to 5 falls through the
            // switch and returns 0.
            int _BTCount = 0;
            switch (_Index)
            {
                case 0:

                    // Covers event types 1 through 11 (the loop stops before 12), and the total is
                    // doubled. For example, seen counts of 3 and 4 give (3+4)*2 = 14.
                    for (int i = 1, _Count = 12; i < _Count; i++)
                    {
                        _BTCount += GetSeeDreamlandEventCount(i);
                    }

                    _BTCount *= 2;

                    break;

                case 1: 

                    // Fighting wins count their star sum once, with no multiplier.
                    _BTCount = GetWinCount(eMapEventType.Fighting); 

                    break;

                case 2:
                    // Main-hero and range-hero wins are pooled and then doubled. For example,
                    // stars 2 and 3 give 10.
                    _BTCount = GetWinCount(eMapEventType.MainHero);

                    _BTCount += GetWinCount(eMapEventType.RangeHero);

                    _BTCount *= 2;

                    break;

                case 3:

                    // Boss wins weigh five times their stars, so one 3-star boss gives 15.
                    _BTCount = GetWinCount(eMapEventType.Boss);

                    _BTCount *= 5;

                    break;

                case 4:

                    // Each extra card adds twice its star value.
                    for (int i = 0; i < extraCards.Count; i++)
                    {
                        _BTCount += extraCards[i].star * 2;
                    }
                    break;

                case 5:
                    // Counts equipment both in the bag and worn by heroes, at two points per
                    // level. For example, a level 3 bag item plus a level 2 worn item give 10.
                    for (int i = 0; i < equips.Count; i++)
                    {
                        _BTCount += equips[i].level * 2;
                    }
                    for (int i = 0; i < heros.Count; i++)
                    {
                        var _Hero = heros[i];
                        // A hero whose listEquip is null adds nothing.
                        if (_Hero.listEquip != null)
                        {
                            for (int j = 0; j < _Hero.listEquip.Count; j++)
                            {
                                _BTCount += _Hero.listEquip[j].level * 2;
                            }
                        }
                    }
                    break;
            }

            return _BTCount;
        }

        //查找所有的卡
        public List<int> GetAllCard()
        {
            // Loose cards come first, followed by each hero's bound card. Duplicate ids are kept,
            // and null loose cards and heroes without a card are skipped.
            List<int> _ListCard = new List<int>();

            for (int i = 0; i < cards.Count; i++)
            {
                var _card = cards[i];
                if (_card != null)
                {
                    int _CardId = cards[i].id;
                    _ListCard.Add(_CardId);
                }
            }

            for (int i = 0; i < heros.Count; i++)
            {
                CacheMapCard _card = heros[i].card;
                if (_card != null)
                {
                    _ListCard.Add(_card.id);
                }

            }

            return _ListCard;
        }
        //查找所有装备

        public List<int> GetAllEquip()
        {
            // Equipment ids are not stored directly. They are looked up from suit and pos through
            // MapEquipGenMng, and a lookup result of -1 is dropped.
            List<int> _ListEquip = new List<int>();

            for (int i = 0; i < equips.Count; i++)
            {
                CacheMapEquip _cacheMapInfo = equips[i];
                if (_cacheMapInfo != null)
                {
                    int _EquipId = Singleton<MapEquipGenMng>.Instance.GetEquip(_cacheMapInfo.suit, _cacheMapInfo.pos);

                    if (_EquipId != -1)
                    {
                        _ListEquip.Add(_EquipId);
                    }
                }
            }

            // Then adds the equipment worn by each hero, using the same lookup and the same -1
            // filter.
            for (int i = 0; i < heros.Count; i++)
            { 
                List<CacheMapEquip> _ListInfo = heros[i].listEquip;
                if (_ListInfo != null)
                {
                    for (int k = 0; k < _ListInfo.Count; k++)
                    {
                        CacheMapEquip _cachInfo = _ListInfo[k];

                        if (_cachInfo != null)
                        {
                            int _EquipId = Singleton<MapEquipGenMng>.Instance.GetEquip(_cachInfo.suit, _cachInfo.pos);

                            if (_EquipId != -1)
                            {
                                _ListEquip.Add(_EquipId);
                            }
                        }
                    }

                }

            }

            return _ListEquip;
        }


        //查找所有英雄
        public List<int> GetHeros()
        {
            // Null hero entries are skipped, so the list can be shorter than heros.
            List<int> _ListHero = new List<int>();

            for (int i = 0; i < heros.Count; i++)
            {
                var _Info = heros[i];
                if (_Info != null)
                {
                    _ListHero.Add(_Info.id);
                }

            }

            return _ListHero;
        }

        //查找武器
        public List<int> GetWeapons()
        {
            // A weapon id of 0 is treated as no weapon and is left out.
            List<int> _ListWeapons = new List<int>();

            for (int i = 0; i < heros.Count; i++)
            {
                var _Info = heros[i];
                if (_Info != null && _Info.weapinId != 0)
                {
                    _ListWeapons.Add(_Info.weapinId);
                }

            }

            return _ListWeapons;
        }
    }
}
