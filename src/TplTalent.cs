/*
 * Holds one talent-table row whose two arrays give a number per level. It renders the description
 * by putting that level's numbers into the [value1] and [value2] placeholders kept in info.
 */
using UnityEngine;

namespace JiangHu
{
    public class TplTalent : TplData
    {
        public TplTalent()
        {
            // Both constructors set the placeholders because the copying constructor doesn't chain
            // to this one.
            info = new[] { "[value1]", "[value2]" };
        }

        public TplTalent(TplTalent _Talent)
        {
            info = new[] { "[value1]", "[value2]" };
            id = _Talent.id;
            desc = _Talent.desc;
            quality = _Talent.quality;
            // The copy holds the same value arrays as the source rather than new ones.
            value1 = _Talent.value1;
            value2 = _Talent.value2;
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string desc { get; set; }

        /// <summary>
        /// 品质
        /// </summary>
        public int quality { get; set; }

        /// <summary>
        /// 数值1
        /// </summary>
        public float[] value1 { get; set; }

        /// <summary>
        /// 数值2
        /// </summary>
        public float[] value2 { get; set; }

        public override string GetTplName()
        {
            return "talent";
        }

        /// <summary>
        /// 获取具体数值
        /// </summary>
        /// <param name="_Level"></param>
        /// <param name="_IsNum1"></param>
        /// <returns></returns>
        public float GetNowNum(int _Level, bool _IsNum1)
        {
            float[] allNums = _IsNum1 ? value1 : value2;
            float nowNum = 0;
            if (allNums != null)
            {
                if (0 < allNums.Length)
                {
                    try
                    {
                        // Levels are 1-based: with value1 {0.1, 0.2, 0.3}, level 2 reads 0.2.
                        // Level 0 or level 5 falls outside the array, so the catch returns the
                        // first entry, 0.1. A null or empty array gives 0.
                        nowNum = allNums[_Level - 1];
                    }
                    catch
                    {
                        nowNum = allNums[0];
                    }
                }
            }
            return nowNum;
        }

        /// <summary>
        /// 获取描述信息
        /// </summary>
        /// <param name="_Level"></param>
        public string GetDesc(int _Level)
        {
            string desc_Info = desc;
            if (desc_Info.Contains(info[0]))
            {
                var num1 = string.Empty;
                float num1_Info = GetNowNum(_Level, true);
                // Values below 1 are shown as percentages, so 0.25 becomes "25%", while 3 stays
                // "3". [value2] gets no such conversion.
                if (num1_Info < 1) num1 = (num1_Info * 100) + "%";
                else num1 = num1_Info + "";
                desc_Info = desc_Info.Replace(info[0], num1);
            }
            if (desc_Info.Contains(info[1]))
            {
                desc_Info = desc_Info.Replace(info[1], GetNowNum(_Level, false).ToString());
            }

            return desc_Info;
        }

        /// <summary>
        /// 获取最大等级
        /// </summary>
        /// <returns></returns>
        public int GetMaxLevel()
        {
            // Two less than TplHero.MaxStar.
            return TplHero.MaxStar - 3 + 1;
        }

        private string[] info;
    }
}
