/*
 * Wraps a list of JsonMailModel entries under a single Mail property.
 */
using System.Collections.Generic;
using DG.Tweening;

namespace JiangHu
{
    public class JsonMailModelBig
    {
        public JsonMailModelBig()
        {
            
        }

        public List<JsonMailModel> Mail { get; set; }
    }
}
