using System.Collections.Generic;

namespace JiangHu
{
    /// <summary>
    /// Fields ending in 1 and 2 pair up per side; each action in Info carries its own side in
    /// Common[0].
    /// </summary>
    public class JsonGundamBattleInfo
    {
        /// <summary>
        /// 高达ID-1
        /// </summary>
        public int GundamId1 { get; set; }
        /// <summary>
        /// 高达ID-2
        /// </summary>
        public int GundamId2 { get; set; }
        /// <summary>
        /// 技能ID-1
        /// </summary>
        public List<int> Skill1 { get; set; }
        /// <summary>
        /// 技能ID-2
        /// </summary>
        public List<int> Skill2 { get; set; }
        /// <summary>
        /// 属性ID-1
        /// </summary>
        public List<int> Prop1 { get; set; }
        /// <summary>
        /// 属性ID-2
        /// </summary>
        public List<int> Prop2 { get; set; }
        /// <summary>
        /// 战斗详情
        /// </summary>
        public List<List<JsonActionModel>> Info { get; set; }
        /// <summary>
        /// 胜利方
        /// </summary>
        public int WinSide { get; set; }
        /// <summary>
        /// 战斗奖励
        /// </summary>
        public List<JsonItemModel> Awards { get; set; }
    }
}
