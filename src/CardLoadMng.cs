/*
 * CardLoadMng caches card models by template id and draws random card ids. A draw starts from a
 * lazily built index of template ids grouped by type, sub-type and faction. It keeps only cards
 * the player owns that fit the player's faction mode. It then picks one quality bucket by weighted
 * roll and finally picks a card inside that bucket, weighted by faction. SpawnCard and its
 * overloads turn ids into new CardModel instances built from the cached ones, and haveCards is a
 * shared scratch list refilled on every draw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class CardLoadMng : Singleton<CardLoadMng>
    {
        /// <summary>
        /// Cache of CardModel by id, filled by GetCard for every id that has a CardInfo template.
        /// </summary>
        public Dictionary<int, CardModel> dicAllCard;
        private List<int> haveCards;//筛选出了的卡，ID

        /// <summary>
        /// Faction weights: index 0 applies to neutral cards and cards of the player's faction,
        /// index 1 to all others.
        /// </summary>
        private List<int> cardFacScale;
        /// <summary>
        /// Percent weights for blue, purple and orange in a normal draw; they add up to 100, the
        /// default roll range.
        /// </summary>
        private List<int> listNormalInfo;
        /// <summary>
        /// Percent weights for purple and orange in a high-quality draw, rolled over 100.
        /// </summary>
        private List<int> listHighInfo;
        /// <summary>
        /// Id index built once by GetAllCardsByType; it stays null until the first draw.
        /// </summary>
        private Dictionary<int, List<int>> dicCardsByType;

        private CardLoadMng()
        {
            dicAllCard = new Dictionary<int, CardModel>();
            haveCards = new List<int>();
            cardFacScale = new List<int>() {10, 0};//专属概率
            listNormalInfo = new List<int>() {69, 30, 1};//普通蓝紫橙概率
            listHighInfo = new List<int>() {60, 40};//高级紫 橙概率
        }

        //复制一张卡（包括星级）
        public JsonCardModel CopyOneCard(JsonCardModel _Card)
        {
            // The new card takes the source's star and has the BoningUp special effect switched
            // off; unknown ids and the id-0 placeholder give null.
            var card = SpawnCard(_Card.GetTid());
            if (card != null && 0 < card.GetTid())
            {
                card.SetStar(_Card.Star);
                card.OpBattlingSpeicalEffect(eCardSpeicalType.BoningUp,false);
            }
            else
            {
                card = null;
            }

            return card;
        }

        /// <summary>
        /// Ids that give no card or a card with Tid 0 are skipped, so the result can be shorter
        /// than the input.
        /// </summary>
        public List<CardModel> SpawnCard(List<int> _IdList)
        {
            List<CardModel> list = new List<CardModel>();
            for (int i = 0; i < _IdList.Count; i++)
            {
                var card = SpawnCard(_IdList[i]);
                if (card != null && 0 < card.GetTid())
                {
                    list.Add(card);
                }
            }

            return list;
        }

        /// <summary>
        /// Same filtering as the List overload, over an array.
        /// </summary>
        public List<CardModel> SpawnCard(int[] _IdList)
        {
            List<CardModel> list = new List<CardModel>();
            for (int i = 0; i < _IdList.Length; i++)
            {
                var card = SpawnCard(_IdList[i]);
                if (card != null && 0 < card.GetTid())
                {
                    list.Add(card);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the shared cached instance, not a copy. Id 0 gets a fresh placeholder each time
        /// that is never cached, and an id without a template gives null.
        /// </summary>
        public CardModel GetCard(int _Id)
        {
            CardModel card = null;
            if (dicAllCard.ContainsKey(_Id))
            {
                card = dicAllCard[_Id];
            }
            else if (_Id == 0)
            {
                card = new CardModel(0);
            }
            else
            {
                var data = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo,_Id);
                if (null != data)
                {
                    card = new CardModel(_Id);
                    dicAllCard.Add(_Id,card);
                }
            }

            // The player's star for this id is written onto the cached instance, so later callers
            // of GetCard see it too.
            var lCard = Singleton<GamePlayerMng>.Instance.GetCard(_Id);
            if (lCard != null)
            {
                card.SetStar(lCard.GetStar());
            }

            return card;
        }

        //生成一张卡
        public CardModel SpawnCard(int _Id)
        {
            // Builds a new CardModel from the cached one, so callers get their own instance rather
            // than the cache entry.
            var card = GetCard(_Id);
            if (card != null)
            {
                return new CardModel(card);
            }

            return null;
        }

        //根据名剑生成不同类型的卡
        public int SpawnCardRangeByXianJing()
        {
            // Uniform pick from the type-6 group; GetAllCardsByType throws if no template uses key
            // 6.
            List<int> lAllCard = GetAllCardsByType(6);
            int lIndex = QTool.RandomNext(null, 0, lAllCard.Count);
            return lAllCard[lIndex];
        }

        /// <summary>
        /// Plain draw within one type group: not high quality and no luck bonus.
        /// </summary>
        public int SpawnCardRangeByType(int _Type, System.Random _Random = null)
        {
            int card_Id = SpawnCardRange(false, _Random, _Type, 0f);
            return card_Id;
        }

        //生成N张随机卡 _Type：阵营内流派
        public List<int> SpawnCardRange(int _Num, bool _High, System.Random _Range = null, int _Type = 0, float _HightRange = 0)
        {
            // Duplicate rerolls share one limit of 10 across all slots, so after it is used up a
            // duplicate can be kept. Slots that roll -1 are dropped, so fewer than _Num ids can
            // come back.
            List<int> rher = new List<int>();
            int limit = 0;
            for (var i = 0; i < _Num; i++)
            {
                int type = _Type;
                var card_Id = SpawnCardRange(_High, _Range, type, _HightRange);
                while (rher.Contains(card_Id) && limit < 10)
                {
                    limit++;
                    card_Id = SpawnCardRange(_High, _Range, type, _HightRange);
                }

                if (card_Id != -1)
                {
                    rher.Add(card_Id);
                }
            }

            return rher;
        }
        //按照商店的规则随机生成N张卡
        public List<int> SpawnShopCards(int _Num, System.Random _Range)
        {
            // Two different slots are chosen when _Num is above 1: slot index draws from the
            // player's faction group and slot index2 is replaced by a high-quality draw. With one
            // slot, both fall on the same position.
            List<int> rher = new List<int>();
            //分配需要特殊品质卡的坑位
            int index = QTool.RangeInt(_Num, _Range);
            int index2 = index;
            if (1 < _Num)
            {
                while (index2 == index)
                {
                    index2 = QTool.RangeInt(_Num, _Range);
                }
            }

            int limit = 0;
            for (int i = 0; i < _Num; i++)
            {
                int type = 0;
                if (i == index)
                {
                    type = (int)QTool.TranFaction(Singleton<DreamPlayerMng>.Instance.factionType);
                }

                int card_Id = SpawnCardRange(false, _Range, type, 0f);
                // The reroll limit of 50 is shared across all slots, and the high-quality
                // replacement below is not checked against earlier ids.
                while (rher.Contains(card_Id) && limit < 50)
                {
                    limit++;
                    card_Id = SpawnCardRange(false, _Range, type, 0f);
                }

                if (i == index2)
                {
                    card_Id = SpawnCardRange(true, _Range, 0, 0f);
                }

                if (card_Id != -1)
                {
                    rher.Add(card_Id);
                }
            }

            return rher;
        }

        /// <summary>
        /// 生成随机卡
        /// </summary>
        /// <param name="_High">是否需要高品质的卡</param>
        /// <param name="_Range">随机因子</param>
        /// <param name="_Type">类型（0 新人专属 1 刀 2 剑 3 枪 4 棍 5 奇门）</param>
        /// <param name="_HightRange">幸运 增加高级卡的概率</param>
        /// <returns>卡牌的id</returns>
        public int SpawnCardRange(bool _High = false, System.Random _Range = null, int _Type = 0, float _HightRange = 0)
        {
            // Candidate filtering needs the faction mode, the type group and the player's owned
            // cards, in that order.
            bool isMpFaction = Singleton<DreamPlayerMng>.Instance.GetIsMpFaction();
            
            // haveCards is a shared field, so it must be emptied before each draw.
            haveCards.Clear();
            List<int> cardId = GetAllCardsByType(_Type);
            
            for (int i = 0; i < cardId.Count; i++)
            {
                // Only ids the player holds in GamePlayerMng and that belong to _Type are
                // considered.
                var card = Singleton<GamePlayerMng>.Instance.GetCard(cardId[i]);
                if (card != null && card.IsBelongType(_Type))
                {
                    eCardType type = card.GetCardType();
                    // Template ids 1 and 17 are never offered.
                    if (card.Tid == 1
                        || card.Tid == 17)
                    {
                        continue;
                    }
                    
                    // Outside MP faction mode NeiGong cards are dropped, and in MP mode WaiGong
                    // cards are dropped; a WaiGong card is kept in the first case and excluded in
                    // the second.
                    if (!isMpFaction && type != eCardType.NeiGong)
                    {
                        haveCards.Add(cardId[i]);//过滤掉其他阵营
                    }
                    else if ((isMpFaction && type != eCardType.WaiGong)
                             || (type != eCardType.WaiGong && type != eCardType.NeiGong))
                    {
                        haveCards.Add(cardId[i]);//过滤掉无同流派的武功
                    }
                }
            }

            int card_id = SpawnCardRange(haveCards, _High, _Range,_HightRange);

            return card_id;
        }

        /// <summary>
        /// Each candidate's faction weight is scaled by (1 + extraRange) and added to a running
        /// total stored per id. A roll from QTool.RangeInt(totalSum) then picks the first id whose
        /// running total exceeds it. With three same-faction cards and extraRange 0.5, each weighs
        /// 15, the totals are 15, 30 and 45, and a roll of 20 picks the second card.
        /// </summary>
        private int SpawnCardRange(List<int> _Card, bool _High, System.Random _Range, float _HightRange)
        {
            int card_id = -1;
            //随机出品质
            var quaCards = RangeQuaCards(_High, _Card, _Range,_HightRange);
            Dictionary<int, int> dicCards = new Dictionary<int, int>();
            CardModel taceCard = null;
            int totalSum = 0;
            float extraRange = 0f;

            eHeroFaction mFac = Singleton<DreamPlayerMng>.Instance.factionType;
            extraRange = Singleton<GamePlayerMng>.Instance.GetCardExtraRange(mFac);
            // When the quality bucket is empty this loop does nothing and the method returns -1.
            for (int i = 0; i < quaCards.Count; i++)
            {
                taceCard = GetCard(quaCards[i]);
                int sum = 0;
                if (taceCard.GetFaction() == eCardFaction.ZhongLi
                    || (int)QTool.TranFaction(taceCard.GetFaction()) == (int)mFac)
                {
                    sum = cardFacScale[0];
                }
                else
                {
                    sum = cardFacScale[1];
                }

                sum = QTool.FloatCelling(sum * (1 + extraRange));
                totalSum += sum;
                dicCards.Add(quaCards[i], totalSum);
            }

            int rangeNum = QTool.RangeInt(totalSum, _Range);
            foreach (var pair in dicCards)
            {
                if (rangeNum < pair.Value)
                {
                    card_id = pair.Key;
                    break;
                }
            }

            return card_id;
        }

        /// <summary>
        /// Routes to the high or normal quality table; the luck value only affects normal draws.
        /// </summary>
        private List<int> RangeQuaCards(bool _High, List<int> _Cards, System.Random _Range, float _HightRange)
        {
            List<int> listRange = null;

            //是高级的话也有可能出低级的卡
            if (_High)
            {
                listRange = RangeHightCards(_Cards, _Range);
            }
            else
            {
                listRange = RangeNormalCards(_Cards, _Range, _HightRange);
            }

            return listRange;
        }

        /// <summary>
        /// The default range is 100 (69/30/1). Luck scales the purple and orange weights and
        /// recomputes the total: with _HightRange 1 the weights become 69/60/2 out of 131, so rolls
        /// below 69 give blue, below 129 give purple and the rest give orange.
        /// </summary>
        private List<int> RangeNormalCards(List<int> _Cards, System.Random _Range, float _HightRange)
        {
            List<int> rher = new List<int>();
            int all = 100;//列表总数
            //分完组才开始拼接列表
            List<int> info = new List<int>(listNormalInfo);
            if (0 < _HightRange)
            {
                all = 0;
                info[1] = QTool.FloatCelling(listNormalInfo[1] * (1 + _HightRange));
                info[2] = QTool.FloatCelling(listNormalInfo[2] * (1 + _HightRange));
                for (int i = 0; i < info.Count; i++)
                {
                    all += info[i];
                }
            }

            Dictionary<eThreeQuationType, List<int>> dicCards = GetThreeQuaCards(_Cards);
            int rangeInt = QTool.RangeInt(all, _Range);

            // An empty rolled bucket falls back to the others in a fixed order; if all three are
            // empty, an empty list comes back.
            if (rangeInt < info[0])
            {
                rher = dicCards[eThreeQuationType.Blue];
                if (rher.Count < 1)
                {
                    rher = dicCards[eThreeQuationType.Purple];
                    if (rher.Count < 1)
                    {
                        rher = dicCards[eThreeQuationType.Orange];
                    }
                }
            }
            else if (rangeInt < info[1] + info[0])
            {
                rher = dicCards[eThreeQuationType.Purple];
                if (rher.Count < 1)
                {
                    rher = dicCards[eThreeQuationType.Blue];
                    if (rher.Count < 1)
                    {
                        rher = dicCards[eThreeQuationType.Orange];
                    }
                }
            }
            else
            {
                rher = dicCards[eThreeQuationType.Orange];
                if (rher.Count < 1)
                {
                    rher = dicCards[eThreeQuationType.Purple];
                    if (rher.Count < 1)
                    {
                        rher = dicCards[eThreeQuationType.Blue];
                    }
                }
            }

            return rher;
        }

        /// <summary>
        /// A roll below 60 prefers purple and anything else prefers orange. The other of the two is
        /// the fallback, with blue used last only when both are empty.
        /// </summary>
        private List<int> RangeHightCards(List<int> _Cards, System.Random _Range)
        {
            List<int> rher = new List<int>();
            Dictionary<eThreeQuationType, List<int>> dicCards = GetThreeQuaCards(_Cards);
            int rangeInt = QTool.RangeInt(100, _Range);
            if (rangeInt < listHighInfo[0])
            {
                rher = dicCards[eThreeQuationType.Purple];
                if (rher.Count < 1)
                {
                    rher = dicCards[eThreeQuationType.Orange];
                }
            }
            else
            {
                rher = dicCards[eThreeQuationType.Orange];
                if (rher.Count < 1)
                {
                    rher = dicCards[eThreeQuationType.Purple];
                }
            }

            if (rher.Count < 1)
            {
                rher = dicCards[eThreeQuationType.Blue];
            }

            return rher;
        }

        /// <summary>
        /// All three keys are always present, so the callers' indexers never throw. Cards whose
        /// quality is not blue, purple or orange are left out.
        /// </summary>
        private Dictionary<eThreeQuationType, List<int>> GetThreeQuaCards(List<int> _Cards)
        {
            Dictionary<eThreeQuationType, List<int>> dic = new Dictionary<eThreeQuationType, List<int>>();
            dic.Add(eThreeQuationType.Blue, new List<int>());
            dic.Add(eThreeQuationType.Purple, new List<int>());
            dic.Add(eThreeQuationType.Orange, new List<int>());
            Dictionary<eThreeQuationType, List<int>> dicCards
                = dic;
            for (int i = 0; i < _Cards.Count; i++)
            {
                var card = GetCard(_Cards[i]);
                if (card != null && dicCards.ContainsKey(card.Tpl.quality))
                {
                    dicCards[card.Tpl.quality].Add(_Cards[i]);
                }
            }

            return dicCards;
        }

        /// <summary>
        /// 将整坨卡分组，便于选卡
        /// </summary>
        /// <param name="_Type">
        /// 1刀 2剑 3枪 4长兵 5 杂项 6 名剑
        /// </param>
        /// <returns></returns>

        public List<int> GetAllCardsByType(int _Type)
        {
            if (null == dicCardsByType)
            {
                dicCardsByType = new Dictionary<int, List<int>>();
                List<TplData> data = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.CardInfo);
                for (int i = 0; i < data.Count; i++)
                {
                    TplCard card = data[i] as TplCard;
                    if (card != null)
                    {
                        var key1 = (int)card.type;
                        int value = card.id;
                        if (!dicCardsByType.ContainsKey(key1))
                        {
                            dicCardsByType.Add(key1, new List<int>());
                        }

                        if (!dicCardsByType[key1].Contains(value))
                        {
                            dicCardsByType[key1].Add(value);
                        }

                        key1 = (int)card.subType;
                        if (!dicCardsByType.ContainsKey(key1))
                        {
                            dicCardsByType.Add(key1, new List<int>());
                        }

                        if (!dicCardsByType[key1].Contains(value))
                        {
                            dicCardsByType[key1].Add(value);
                        }

                        key1 = (int)card.faction;
                        if (!dicCardsByType.ContainsKey(key1))
                        {
                            dicCardsByType.Add(key1, new List<int>());
                        }

                        if (!dicCardsByType[key1].Contains(value))
                        {
                            dicCardsByType[key1].Add(value);
                        }

                        //0 是填充全卡
                        if (!dicCardsByType.ContainsKey(0))
                        {
                            dicCardsByType.Add(0, new List<int>());
                        }

                        if (!dicCardsByType[0].Contains(value))
                        {
                            dicCardsByType[0].Add(value);
                        }
                    }
                }
            }

            return dicCardsByType[_Type];
        }
    }
}
