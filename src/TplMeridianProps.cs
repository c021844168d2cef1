/*
 * Template record holding ten numbered pairs of ren and du int arrays plus a lastPoint array, with
 * two static helpers. GetTpl looks a record up by id through the TplTool singleton, and MaxLength
 * gives a length per eHeroMaiType.
 */
using UnityEngine;

namespace JiangHu
{
    public class TplMeridianProps : TplData
    {
        public int[] ren1 { get; set; }
        public int[] du1 { get; set; }
        public int[] ren2 { get; set; }
        public int[] du2 { get; set; }
        public int[] ren3 { get; set; }
        public int[] du3 { get; set; }
        public int[] ren4 { get; set; }
        public int[] du4 { get; set; }
        public int[] ren5 { get; set; }
        public int[] du5 { get; set; }
        public int[] ren6 { get; set; }
        public int[] du6 { get; set; }
        public int[] ren7 { get; set; }
        public int[] du7 { get; set; }
        public int[] ren8 { get; set; }
        public int[] du8 { get; set; }
        public int[] ren9 { get; set; }
        public int[] du9 { get; set; }
        public int[] ren10 { get; set; }
        public int[] du10 { get; set; }

        public int[] lastPoint { get; set; }

        public static int MaxLength(eHeroMaiType _Type)
        {
            // Every type except Lase gets 10, the same count as the numbered ren/du pairs; Lase
            // gets 1.
            int length = 10;
            if(_Type == eHeroMaiType.Lase)
            {
                length = 1;
            }
           
            return length;
        }

        public static TplMeridianProps GetTpl(int _Id)
        {
            // The "as" cast returns null when the stored record is not a TplMeridianProps, so
            // callers should check for null.
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.MeridianProps, _Id) as TplMeridianProps;
        }
    }
}
