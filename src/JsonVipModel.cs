/*
 * Holds one list, VipFetch, which stays null until it is assigned.
 */
using System.Collections.Generic;

namespace JiangHu
{
    public class JsonVipModel
    {
        public JsonVipModel()
        {

        }

        public List<int> VipFetch { get; set; }
    }
}
