/*
 * Picks equipment ids for the current dream map and builds equipment models from suit templates.
 * The weighted pick draws only from equipment in the map's suits. It favours pieces the player
 * lacks whose suit mates the player already holds. The multi-pick overload calls it again and
 * again to collect distinct ids. The SpawnEquip overloads resolve a suit and a slot, look up the
 * item template, and create an EquipModel with slot properties, suit and star level; when only an
 * equipment id is given, the level is the current map's star rating, or 1 without a map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 生成奇遇装备管理
    /// </summary>
    public class MapEquipGenMng : Singleton<MapEquipGenMng>
    {
        /// <summary>
        /// Weight for a missing piece whose only suit mate is held, or two of whose suit mates are
        /// held; one held mate out of several gives 5, and every other candidate gets 1.
        /// </summary>
        const int AmendWeight = 10;//修正的权重

        private MapEquipGenMng()
        {
        }
        public void Init()
        {
        }

        /// <summary>
        /// 範囲装備取得
        /// </summary>
        public int RangeEquip(System.Random _Random = null)
        {
            // Held equipment ids and the map's suit ids; only pieces belonging to these suits can
            // be picked.
            List<int> player = Singleton<DreamPlayerMng>.Instance.GetAllEquipids();
            List<int> suits = MonoSingleton<DreamMapMng>.Instance.Info.DreamlandInfo.suits;

            int tW = 0;
            // SortedDictionary keeps the later walk in ascending equipment id, so for equal
            // weights the same roll maps to the same id. The first pass registers every candidate
            // at weight 0 so the second pass can tell which ones are still unweighted.
            SortedDictionary<int, int> weights = new SortedDictionary<int, int>();
            for (int i = 0; i < suits.Count; i++)
            {
                List<int> suitIds = TplSuit.GetEquipments(suits[i]);
                for (int j = 0; j < suitIds.Count; j++)
                {
                    weights[suitIds[j]] = 0;
                }
            }
            for (int i = 0; i < suits.Count; i++)
            {
                List<int> suitIds = TplSuit.GetEquipments(suits[i]);
                for (int j = 0; j < suitIds.Count; j++)
                {
                    int equipId = suitIds[j];
                    // Only pieces the player lacks can get a bonus; held pieces fall through to
                    // weight 1 below. pHave counts how many of the piece's suit mates from
                    // GetOtherEquips the player holds.
                    if (!player.Contains(equipId))
                    {
                        //玩家身上没有这个装备
                        List<int> otherEs = TplSuit.GetOtherEquips(equipId);
                        int pHave = 0;
                        for (int i1 = 0; i1 < otherEs.Count; i1++)
                        {
                            if (player.Contains(otherEs[i1]))
                            {
                                pHave++;
                            }
                        }
                        // With a single mate, owning it gives AmendWeight. With several mates, one
                        // owned gives 5 and two owned give AmendWeight; any other count leaves the
                        // weight at 0.
                        if (otherEs.Count == 1)
                        {
                            // 只有一种可能性
                            if (pHave == 1)
                            {
                                //玩家有另一个
                                weights[equipId] = AmendWeight;
                                tW += AmendWeight;
                            }
                        }
                        else
                        {
                            if (pHave == 1)
                            {
                                //玩家有一个
                                weights[equipId] = 5;
                                tW += 5;
                            }
                            else if (pHave == 2)
                            {
                                //玩家有两个
                                weights[equipId] = AmendWeight;
                                tW += AmendWeight;
                            }
                        }
                    }
                    // A candidate still at 0 gets weight 1, so every piece of the map's suits
                    // stays pickable.
                    if (weights[equipId] == 0)
                    {
                        weights[equipId] = 1;
                        tW += 1;
                    }
                }
            }

            // Roulette pick: subtract each weight from the roll until the roll falls inside one.
            // Example: weights {101:1, 102:10, 103:5}, tW 16, roll 7. 7 is not below 1, so the
            // roll becomes 6; 6 is below 10, so 102 is returned.
            int tR = QTool.RandomNext(_Random, 0, tW);
            foreach (var item in weights)
            {
                if (tR < item.Value)
                {
                    //命中
                    return item.Key;
                }
                else
                {
                    tR = tR - item.Value;
                }
            }
            // Returned when no weight was hit, for example when the map has no suits and tW is 0.
            return -1;
        }
        /// <summary>
        /// 随机装备, 生成多件不同的装备
        /// </summary>
        public List<int> RangeEquip(int _Num, System.Random _Random = null)
        {
            List<int> ids = new List<int>();
            int eId = -1;
            List<int> suits = MonoSingleton<DreamMapMng>.Instance.Info.DreamlandInfo.suits;
            // Distinct candidate ids across all suits. The request is capped at their count, so
            // the retry loop below is never asked for more distinct ids than exist.
            HashSet<int> allIds = new HashSet<int>();
            for (int k = 0; k < suits.Count; k++)
            {
                allIds.UnionWith(TplSuit.GetEquipments(suits[k]));
            }
            int num = Math.Min(_Num, allIds.Count);
            for (int i = 0; i < num; i++)
            {
                eId = RangeEquip(_Random);
                // Re-roll until an id not yet chosen comes up, so the returned list holds no
                // duplicates.
                while (ids.Contains(eId))
                {
                    eId = RangeEquip(_Random);
                }
                ids.Add(eId);
            }
            return ids;
        }
        /// <summary>
        /// 生成装备
        /// </summary>
        public EquipModel SpawnEquip(int _Type, eEquipPos _Pos, int _Level)
        {
            TplSuit model = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Suit, _Type) as TplSuit;
            return SpawnEquip(model, _Pos, _Level);
        }
        public EquipModel SpawnEquip(int _EquipId)
        {
            // Used when no suit template has a slot for _EquipId: suit 1 and the helmet slot.
            int sId = 1;
            eEquipPos pos = eEquipPos.Helmet;

            List<TplData> suits = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Suit);
            // The first suit whose GetSlot returns a slot other than None is used, and the loop
            // stops there.
            for (int i = 0; i < suits.Count; i++)
            {
                TplSuit sTpl = suits[i] as TplSuit;
                eEquipPos p = sTpl.GetSlot(_EquipId);
                if (p != eEquipPos.None)
                {
                    sId = sTpl.id;
                    pos = p;
                    break;
                }
            }
            return SpawnEquip(sId, pos, GetEquipLevel());
        }
        public int GetEquip(int _Type, eEquipPos _Pos)
        {
            TplSuit model = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Suit, _Type) as TplSuit;
            // Returns the suit's item id for this slot only when an item template exists for it;
            // otherwise it returns -1.
            int itemId = model.TranSlot(_Pos);
            TplItem i_t = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Item, itemId) as TplItem;
            if(i_t != null)
            {
                return i_t.id;
            }
            return -1;
        }
        EquipModel SpawnEquip(TplSuit _Suit, eEquipPos _Pos, int _Level)
        {
            // Returns null when the slot's item id has no item template; otherwise the model gets
            // the slot properties, the suit template and the star level.
            int itemId = _Suit.TranSlot(_Pos);
            TplItem i_t = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Item, itemId) as TplItem;
            EquipModel em = null;
            if(i_t != null)
            {
                em = new EquipModel(i_t);
                em.SetPropsTpl(_Pos);
                em.SetSuitTpl(_Suit);
                em.SetStarLevel(_Level);
            }
            return em;
        }
        #region 属性
        int GetEquipLevel()
        {
            int lv = 1;
            // Level is the loaded map's star rating; without a map it stays 1.
            if (MonoSingleton<DreamMapMng>.Instance.HaveMap())
            {
                lv = MonoSingleton<DreamMapMng>.Instance.Info.Map.Star;
            }
            return lv;
        }
        #endregion
    }
}
