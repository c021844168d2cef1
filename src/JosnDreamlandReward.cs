/*
 * Holds the items and maps that make up a dreamland reward and reports whether it has any entry,
 * with a null list counting as empty.
 */
using System.Collections.Generic;
using DG.Tweening;

namespace JiangHu
{
    public class JosnDreamlandReward
    {
        public JosnDreamlandReward()
        {
            
        }

        public List<JsonItemModel> Items;
        public List<JsonMapModel> Maps;


        public bool GetHaveReward()
        {
            int count = 0;
            if (Items != null)
            {
                count = Items.Count;
            }
            if (Maps != null)
            {
                count += Maps.Count;
            }
            // True when the two lists together hold at least one entry.
            return 0 < count;
        }
    }
}
