using System.Collections.Generic;

namespace JiangHu
{
    /// <summary>
    /// 竞技场玩家数据
    /// </summary>
    public class JsonArenaDataModel
    {
        /// <summary>
        /// 玩家Id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 头像ID
        /// </summary>
        public int HeadId { get; set; }
        /// <summary>
        /// 玩家名字
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 玩家排名
        /// </summary>
        public int Rank { get; set; }
        /// <summary>
        /// 玩家高达ID
        /// </summary>
        public int GundamId { get; set; }
        /// <summary>
        /// 玩家高达等级
        /// </summary>
        public int GundamLevel { get; set; }
        /// <summary>
        /// 玩家高达属性
        /// </summary>
        public List<int> Prop { get; set; }
        /// <summary>
        /// 玩家高达技能
        /// </summary>
        public List<int> Skill { get; set; }
    }
}
