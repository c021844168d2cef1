/*
 * Holds one table of template rows of type T and answers lookups on it. LoadData passes a path to
 * TplTool, deserializes the returned JSON into list, caches its count in lenth, then runs Init.
 * Until that callback runs, list is null and lenth is 0. Lookups are linear scans over the rows.
 * GetDatas, GetAllHeros and GetCards build their collection on the first call and return that same
 * instance on every later call. The typed helpers cast each row with as, so each one only fits a
 * table of its matching template type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace JiangHu
{
    public class TplListCtr<T> : ITplList where T : TplData
    {
        List<T> list = null;
        /// <summary>
        /// Row count cached at load. Every loop except GetRealData's is bounded by this value
        /// rather than list.Count.
        /// </summary>
        int lenth = 0;
        public List<T> List { get { return list; } }

        /// <summary>
        /// Lazy cache for GetDatas. LoadData does not reset this field or the other two caches.
        /// </summary>
        List<TplData> listInfo = null;

        //全部主角
        Dictionary<int, GameHeroModel> dicHeros = null;

        //全部卡牌
        List<JsonCardModel> cards = null;

        public void LoadData(string _Path, eTplType _Type)
        {
            MonoSingleton<TplTool>.Instance.LoadInfo(_Path, (info) =>
            {
                list = JsonConvert.DeserializeObject<List<T>>(info);
                lenth = list.Count;

                Init(_Type);
            });
        }

        /// <summary>
        /// Returns the first row whose id matches, or null when none does or nothing has loaded
        /// yet.
        /// </summary>
        T GetTplData(int _Id)
        {
            T vTpl = null;

            for (int i = 0; i < lenth; i++)
            {
                if (list[i].id == _Id)
                {
                    vTpl = list[i];
                    break;
                }
            }

            return vTpl;
        }

        /// <summary>
        ///获取单个  
        /// </summary>
        public TplData GetData(int _Id)
        {
            return GetTplData(_Id);
        }

        /// <summary>
        ///获取全部  
        /// </summary>
        public List<TplData> GetDatas()
        {
            if (listInfo == null)
            {
                listInfo = new List<TplData>();
                for (int i = 0; i < lenth; i++)
                {
                    listInfo.Add(list[i]);
                }
            }

            return listInfo;
        }

        /// <summary>
        /// 获取全部主角
        /// </summary>
        public Dictionary<int, GameHeroModel> GetAllHeros()
        {
            if (dicHeros == null)
            {
                dicHeros = new Dictionary<int, GameHeroModel>();

                for (int i = 0; i < lenth; i++)
                {
                    TplData itemData = list[i];
                    // Only rows with id below 1001 become heroes. Add throws if two of the built
                    // heroes return the same GetId.
                    if (itemData.id < 1001)
                    {
                        GameHeroModel vHero = new GameHeroModel(itemData as TplHero);
                        dicHeros.Add(vHero.GetId(), vHero);
                    }
                }

            }

            return dicHeros;
        }


        /// <summary>
        /// 获取全部卡牌
        /// </summary>
        public List<JsonCardModel> GetCards()
        {
            if (cards == null)
            {
                cards = new List<JsonCardModel>();

                for (int i = 0; i < lenth; i++)
                {
                    TplData itemData = list[i];
                    // Uses the same id-below-1001 filter as GetAllHeros. Each card is built from
                    // the row id with 1 as the second argument.
                    if (itemData.id < 1001)
                    {
                        JsonCardModel vHero = new JsonCardModel(itemData.id,1);  
                        cards.Add(vHero);
                    }
                }
            }

            return cards;
        }

        /// <summary>
        /// Expects rows sorted by ascending level and returns the last row whose level is at most
        /// _Level. With levels 1, 5 and 10: level 7 stops at i = 2 and returns index 1. Level 0
        /// stops at i = 0, giving -1, which is clamped to 0. Level 12 never stops, giving -10,
        /// which maps to the last row.
        /// </summary>
        public TplNpcDeck GetRealData(int _Level)
        {
            int vIndex = -10;
            TplNpcDeck vItemTpl = null;

            for (int i = 0; i < list.Count; i++)
            {
                vItemTpl = list[i] as TplNpcDeck;

                if (_Level < vItemTpl.level)
                {
                    vIndex = i - 1;
                    break;
                }
            }

            if (vIndex == -1)
            {
                vIndex = 0;
            }
            else if (vIndex == -10)
            {
                vIndex = list.Count - 1;
            }

            return list[vIndex] as TplNpcDeck;
        }
        /// <summary>
        /// 获取某个可用配方
        /// </summary>
        public TplFormula GetCanFormula(int _GoodId)
        {
            // Returns the first formula with productType 1 whose first product equals _GoodId, or
            // null if none matches.
            TplFormula vInfoRe = null;

            for (int i = 0; i < lenth; i++)
            {
                TplFormula vItemTpl = list[i] as TplFormula;
                if (vItemTpl.productType == 1 && vItemTpl.product[0] == _GoodId)
                {
                    vInfoRe = vItemTpl;
                    break;
                }
            }

            return vInfoRe;
        }


        /// <summary>
        /// 获取梦境事件
        /// </summary>
        public List<TplDreamlandEvent> GetDreamlandEvent(int _Dreamland)
        {
            // Collects every row of the given dreamland in table order. The result is empty when
            // none match.
            List<TplDreamlandEvent> vListRe = new List<TplDreamlandEvent>();

            for (int i = 0; i < lenth; i++)
            {
                TplDreamlandEvent vItemTpl = list[i] as TplDreamlandEvent;
                if (vItemTpl.dreamland == _Dreamland)
                {
                    vListRe.Add(vItemTpl);
                }
            }

            return vListRe;
        }

        /// <summary>
        /// 获取梦境奖励
        /// </summary>
        public List<TplDreamlandReward> GetDreamlandReward(int _Dreamland)
        {
            // Collects reward rows for the dreamland in the same way as GetDreamlandEvent.
            List<TplDreamlandReward> vListRe = new List<TplDreamlandReward>();

            for (int i = 0; i < lenth; i++)
            {
                TplDreamlandReward vItemTpl = list[i] as TplDreamlandReward;
                if (vItemTpl.dreamland == _Dreamland)
                {
                    vListRe.Add(vItemTpl);
                }
            }

            return vListRe;
        }

   

        /// <summary>
        /// 获取Buff
        /// </summary>
        public TplBuff GetTypeBuff(int _Type)
        {
            // Returns the first buff row whose type matches, or null if none does.
            TplBuff vTplRe = null;

            for (int i = 0; i < lenth; i++)
            {
                TplBuff vItemTpl = list[i] as TplBuff;
                if (vItemTpl.type == _Type)
                {
                    vTplRe = vItemTpl;
                    break;
                }
            }

            return vTplRe;
        }


        void Init(eTplType _Type)
        {
            // Only a Version game loading the Dreamland table takes this step. Every row with id
            // above 2 then receives the first row through SetInfo, which needs list to hold at
            // least one row.
            if (QApp.GetGameType() == eGameType.Version && _Type == eTplType.Dreamland)
            {
                TplDreamland vLastDream = list[0] as TplDreamland;
                for (int i = 0; i < lenth; i++)
                {
                    TplDreamland vItemTpl = list[i] as TplDreamland;
                    if (vItemTpl.id > 2)
                    {
                        vItemTpl.SetInfo(vLastDream);
                    }
                }
            }
        }




    }
}
