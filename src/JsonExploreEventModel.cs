using System.Collections.Generic;

namespace JiangHu
{
    /// <summary>
    /// Event data; NPC props and skills are int lists read by the event's consumers.
    /// </summary>
    public class JsonExploreEventModel
    {

        /// <summary>
        /// 事件类型
        /// </summary>
        public int EventType { get; set; }

        /// <summary>
        /// 幻境类型
        /// </summary>
        public int DreamlandType { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// NPC属性
        /// </summary>
        public List<int> NpcProp { get; set; }

        /// <summary>
        /// NPC技能
        /// </summary>
        public List<int> NpcSkill { get; set; }
    }
}
