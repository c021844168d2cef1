/*
 * Holds a top-up record's type, price, diamond and extra integers, with no logic attached.
 */
namespace JiangHu
{
    public class TplTopup : TplData
    {
        [UnityEngine.Scripting.Preserve]
        public TplTopup() { }
        public int type { get; set; }
        public int price { get; set; }
        public int diamond { get; set; }
        public int extra { get; set; }
    }
}
