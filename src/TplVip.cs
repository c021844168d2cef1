/*
 * Holds one VIP tier's configuration values as settable properties and offers three description
 * getters: the locked one returns a fixed string, the first returns desc, and the second returns
 * an empty string.
 */
using XLua;
namespace JiangHu
{
public class TplVip : TplData
{

        public int level { get; set; }


        public string name { get; set; }


        public string alias { get; set; }


        public int exp { get; set; }


        public int[][] gift { get; set; }


        public string desc { get; set; }

        public int monthCard { get; set; }


        public int apCount { get; set; }


        public int drawDiscount1 { get; set; }


        public int drawDiscount2 { get; set; }


        public int mapCellNum { get; set; }

/// <summary>
        /// 获取未解锁的描述信息
        /// </summary>
        public string GetNoLookDesc() { return "？？？？？？？？？？？？？？？？？？？？？？？？？？？？？"; }

        /// <summary>
        /// 获取描述信息1
        /// </summary>
        public string GetDesc1() { return desc; }

        /// <summary>
        /// 获取描述信息2
        /// </summary>
        public string GetDesc2() { return string.Empty; }



}
}
