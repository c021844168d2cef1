/*
 * Holds one tutorial step's settings as settable properties, plus two getters that turn empty
 * position lists into null. A null list and a zero-length list give the same result, so callers of
 * GetImgPos or GetLocalPos need only one null check; spinePos has no such getter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JiangHu
{
    public class TplTutorial : TplData
    {
        [UnityEngine.Scripting.Preserve]
        public TplTutorial() { }
        public int type { get; set; }
        public string path { get; set; }
        public eMapEventType mapEventType { get; set; }
        public int[] fightingEvent { get; set; }
        public int bgNoShow { get; set; }

        public string content { get; set; }
        public int dialogId { get; set; }

        public int lastShow { get; set; }
        public int closeCardInfo { get; set; }
        public List<int> spinePos { get; set; }
        public List<int> imagePos { get; set; }

        public int noDrag { get; set; }

        public int showTex { get; set; }

        public int maskCanClick { get; set; }
        public List<int> localpos { get; set; }

        /// <summary>
        /// Returns the stored list itself rather than a copy, so a caller that edits the result
        /// also changes imagePos.
        /// </summary>
        public List<int> GetImgPos()
        {
            if ((null != imagePos) && (0 < imagePos.Count))
            {
                return imagePos;
            }
            return null;
        }
        public List<int> GetLocalPos()
        {
            if ((null != localpos) && (0 < localpos.Count))
            {
                return localpos;
            }
            return null;
        }
    }
}
