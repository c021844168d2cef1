/*
 * Holds a serializable snapshot of a refilling counter: its current and maximum amount, a
 * last-time stamp, a recovery time and a purchase count.
 */
using System;

namespace JiangHu
{
    [Serializable]
    public class JsonApModel
    {
        public JsonApModel()
        {
        }

        public int Num { get; set; }
        public long LastTime { get; set; }
        public int MaxNum { get; set; }
        public int RecoveryTime { get; set; }
        public int BuyApNum { get; set; }
        public static int dreamUse = 2;


        public bool GetCanAdd()
        {
            // True only while Num is strictly below MaxNum.
            return Num < MaxNum;
        }

    }
}
