/*
 * Holds expedition progress: refresh time, reset count, ordered opponents and fetched award
 * entries; GetFightingIndex picks the current opponent from the opponent list.
 */
using System.Collections.Generic;

namespace JiangHu
{
    /// <summary>
    /// 总征战获奖记录
    /// </summary>
    public class JsonExpeditionModel
    {
        public long RefreshTime { get; set; }
        public int ResetNum { get; set; }
        public List<JsonEnemyModel> Enemy { get; set; }
        public List<int> AwardFetch { get; set; }

        /// <summary>
        /// 目前该打的对手的下标
        /// </summary>
        public int GetFightingIndex()
        {
            int result;
            int num = 0;
            // Returns the first opponent whose Status is not 2; if every opponent has Status 2 or
            // the list is empty, it falls back to 0.
            for (int i = 0; i < this.Enemy.Count; i++)
            {
                if (this.Enemy[i].Status != 2)
                {
                    num = i;
                    break;
                }
            }
            result = num;
            return result;
        }
    }
}
