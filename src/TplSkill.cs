/*
 * Describes one skill row (hero, type, description, cooldown array, card id) and fetches rows by
 * id from the shared TplTool singleton.
 */
using UnityEngine;

namespace JiangHu
{
    public class TplSkill : TplData
    {
        /// <summary>
        /// Static and mutable, so one value is shared by every skill.
        /// </summary>
        public static int skillMaxLevel = 3;
        public string hero { get; set; }

        public int type { get; set; }

        public string desc { get; set; }

        public int[] cd { get; set; }

        public int cardId { get; set; }



        public override string GetTplName()
        {
            return "skill";
        }

        /// <summary>
        /// The as-cast yields null if the stored entry is not a TplSkill.
        /// </summary>
        public static TplSkill GetTpl(int _Id)
        {
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Skill, _Id) as TplSkill;
        }

    }

}
