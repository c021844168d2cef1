/*
 * Data holder for a Tid, a progress count and a list of fetched award ids, all set through public
 * properties.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;

namespace JiangHu
{
    public class JsonDreamlandModel
    {
        public JsonDreamlandModel()
        {

        }

        public int Tid { get; set; }

        public int Progress { get; set; }

        public List<int> AwardFetch { get; set; }
    }
}
