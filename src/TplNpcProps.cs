/*
 * Holds one NPC stat row: base hp, atk and def, level and star factors (mostly floats), and a
 * type. GetTplName ties it to the "npc_props" table.
 */
using UnityEngine;

namespace JiangHu
{
    public class TplNpcProps : TplData
    {
        public int type { get; set; }

        public int hp { get; set; }

        public int atk { get; set; }

        public int def { get; set; }

        public int hpLevel { get; set; }

        public float atkLevel { get; set; }

        public float defLevel { get; set; }

        public float hpStar { get; set; }

        public float atkStar { get; set; }

        public float apStar { get; set; }

        public float mpStar { get; set; }

        public float defStar { get; set; }



        public override string GetTplName()
        {
            return "npc_props";
        }
    }


}
