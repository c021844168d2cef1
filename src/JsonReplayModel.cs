/*
 * Holds one battle replay: both sides' robot ids, property and skill lists, the winning side, the
 * enemy name and a random seed.
 */
using System.Collections.Generic;

namespace JiangHu
{
    public class JsonReplayModel
    {
        public int GundamId1 { get; set; }
        public int GundamId2 { get; set; }
        public List<int> Prop1 { get; set; }
        public List<int> Prop2 { get; set; }
        public List<int> Skill1 { get; set; }
        public List<int> Skill2 { get; set; }
        public int WinSide { get; set; }
        public string EnemyName { get; set; }
        public long RandSeed { get; set; }
    }
}
