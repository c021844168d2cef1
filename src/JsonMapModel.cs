/*
 * Extends the item model for a map with a quality, star, seed and expiry time, and resolves its
 * template from the item table at Tid plus 100. GetMapAffix builds the affixes lazily from Seed,
 * picking one good affix and up to quality minus one bad ones, and caches them. SetMapAffix fills
 * the same cache from explicit type ids. Generation only runs while the cache is null, so after
 * SetMapAffix the seeded affixes are never produced. GetDesc joins the cached affix descriptions
 * for display.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;

namespace JiangHu
{
    public class JsonMapModel : JsonItemModel
    {
        /// <summary>
        /// Cache keyed by affix type, so it holds at most one affix per type; null until first
        /// generated or set.
        /// </summary>
        private Dictionary<int, TplMapAffix> dicMapAffix;

        public JsonMapModel(int _Id, int _Num = 1)
            : base(_Id, _Num)
        {
            Quality = eFiveQuationType.White;
        }

        public eFiveQuationType Quality { get; set; }

        public int Star { get; set; }

        public long Seed { get; set; }

        public long Time { get; set; }

        public override TplItem Tpl
        {
            get
            {
                if (tpl == null)
                {
                    // Offsets Tid by 100 before the item table lookup and caches the result in tpl
                    // for later reads.
                    tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Item, Tid + 100) as TplItem;
                }
                return tpl;
            }
        }

        public override string GetGoodNum()
        {
            return Tpl.name;
        }

        public override eFiveQuationType GetGoodQuality()
        {
            return Quality;
        }

        public int GetStar()
        {
            return Star;
        }

        public override int GetBgIndex()
        {
            // The background index is the numeric value of the quality.
            return (int)Quality;
        }

        public Dictionary<int, TplMapAffix> GetMapAffix()
        {
            if (dicMapAffix == null)
            {
                dicMapAffix = new Dictionary<int, TplMapAffix>();
                // Seed drives every pick below, so the choice of affixes depends only on Seed and
                // Quality.
                System.Random random = QTool.GetRandom(Seed);
                List<TplMapAffix> listGood = TplMapAffix.GetAffix(true);
                List<TplMapAffix> listBad = TplMapAffix.GetAffix(false);
                int goodIndex = QTool.RangeInt(listGood.Count, random);
                TplMapAffix newAffix = listGood[goodIndex];
                dicMapAffix.Add(newAffix.type, newAffix);

                // Example: a quality whose numeric value is 3 asks for 2 bad affixes on top of the
                // one good affix.
                int total = (int)Quality - 1;
                List<int> listBadIndex = QTool.RangeIntMore(listBad.Count, total, random);
                for (int i = 0; i < listBadIndex.Count; i++)
                {
                    newAffix = listBad[listBadIndex[i]];
                    // A bad affix whose type is already present is skipped, so the map can end up
                    // with fewer affixes than requested.
                    if (!dicMapAffix.ContainsKey(newAffix.type))
                    {
                        dicMapAffix.Add(newAffix.type, newAffix);
                    }
                }
            }
            return dicMapAffix;
        }


        public override string GetDesc()
        {
            string affixInfo = string.Empty;
            Dictionary<int, TplMapAffix> dicMapAffix = GetMapAffix();
            int count = 1;
            foreach (KeyValuePair<int, TplMapAffix> tplData in dicMapAffix)
            {
                affixInfo += tplData.Value.desc;
                // A resized blank-line separator follows each description, the last one included.
                affixInfo += QExtend.ChangeSize("\r\n\r\n", 10);
                count++;
            }
            return affixInfo;
        }

        public bool IsCan()
        {
            // The map stays usable up to and including the moment given by Time.
            if (QApp.GetNowTimeLong() <= Time)
            {
                return true;
            }
            return false;
        }

        public void SetMapAffix(List<int> _Type)
        {
            if (dicMapAffix == null)
            {
                dicMapAffix = new Dictionary<int, TplMapAffix>();
            }
            // Clearing first makes this a full replacement of any generated or previously set
            // affixes.
            dicMapAffix.Clear();
            for (int i = 0; i < _Type.Count; i++)
            {
                TplMapAffix newAffix = TplMapAffix.GetTpl(_Type[i]);
                if (!dicMapAffix.ContainsKey(newAffix.type))
                {
                    dicMapAffix.Add(newAffix.type, newAffix);
                }
                dicMapAffix[newAffix.type] = newAffix;
            }
        }
    }
}
