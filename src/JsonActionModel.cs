/*
 * Reads one battle action from a flat integer list, Common, by fixed position: GetSide reads index
 * 0, GetStatus index 1, GetSkillId index 2, GetSChange indexes 5–7 and GetEChange indexes 8–10.
 * Common must be set, with at least eleven entries, before any getter is called.
 */
using System.Collections.Generic;

namespace JiangHu
{
    public class JsonActionModel
    {
        /// <summary>
        /// Each of these lists is reused by every call of its getter, so a list returned earlier is
        /// overwritten by the next call.
        /// </summary>
        private List<int> schange;
        private List<int> echange;
        /// <summary>
        /// 序列5 加攻 士气 加血
        /// </summary>
        public JsonActionModel()
        {
            schange = new List<int>();
            echange = new List<int>();
        }
        /// <summary>
        /// BUFF状态
        /// </summary>
        public List<List<int>> Sbuff { get; set; }
        public List<List<int>> Ebuff { get; set; }
        /// <summary>
        /// 阵地状态
        /// </summary>
        public List<int> Common { get; set; }
        public int GetSide()
        {
            return Common[0];
        }
        public int GetSkillId()
        {
            return Common[2];
        }
        /// <summary>
        ///  所受伤害类型0，1，2，
        /// </summary>
        public int GetStatus()
        {
            return Common[1];
        }
        public List<int> GetSChange()
        {
            schange.Clear();
            schange.Add(Common[5]);
            schange.Add(Common[6]);
            schange.Add(Common[7]);
            return schange;
        }
        public List<int> GetEChange()
        {
            echange.Clear();
            echange.Add(Common[8]);
            echange.Add(Common[9]);
            echange.Add(Common[10]);
            return echange;
        }
    }
}
