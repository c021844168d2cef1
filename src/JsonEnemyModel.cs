/*
 * Holds one expedition opponent as deserialized data: its name, robot id, level, property list,
 * two hero id lists and fight status.
 */
using System.Collections.Generic;

namespace JiangHu
{
    public class JsonEnemyModel
    {
        public string Name { get; set; }
        public int GundamId { get; set; }
        public int Level { get; set; }
        public List<int> Prop { get; set; }
        public List<int> Hero1 { get; set; }
        public List<int> Hero2 { get; set; }
        //0 未战斗/1 战斗中的下一个/ 2 已战斗
        public int Status { get; set; }
    }
}
