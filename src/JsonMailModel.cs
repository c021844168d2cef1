/*
 * Data holder for one mail: title, sender, a numeric Time, description text and a list of attached
 * items.
 */
using System.Collections.Generic;
using DG.Tweening;

namespace JiangHu
{
    public class JsonMailModel
    {
        public JsonMailModel()
        {
            
        }

        public string Title { get; set; }

        public string From { get; set; }

        public long Time { get; set; }

        public string Desc { get; set; }

        public List<JsonItemModel> ItemList { get; set; }
    }
}
