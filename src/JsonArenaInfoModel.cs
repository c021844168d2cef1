using System.Collections.Generic;

namespace JiangHu
{
    /// <summary>
    /// 竞技场服务器传递数据
    /// </summary>
    public class JsonArenaInfoModel
    {
        /// <summary>
        /// 竞技场
        /// </summary>
        public int MyRank { get; set; }
        /// <summary>
        /// 玩家数据
        /// </summary>
        public List<JsonArenaDataModel> Enemy { get; set; }
        /// <summary>
        /// 体力数据模型
        /// </summary>
        public JsonApModel ArenaNum { get; set; }
    }
}
