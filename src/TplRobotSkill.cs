/*
 * Describes a robot skill row: name, type, trigger, probability, mp cost, description, damage
 * type, damage and duration, with getters that return these fields. GetTpl resolves skill id 0 to
 * a shared, lazily created default skill and other ids to rows from the template tool.
 */
namespace JiangHu
{
    public class TplRobotSkill : TplData
    {
        string _name;
        public string name { get { return _name;} set {_name = value; } }

        string _type;
        public string type { get { return _type;} set {_type = value; } }

        string _tigger;
        public string tigger { get { return _tigger;} set {_tigger = value; } }

        double _prob;
        public double prob { get { return _prob;} set {_prob = value; } }

        int _mp;
        public int mp { get { return _mp;} set {_mp = value; } }

        string _desc;
        public string desc { get { return _desc;} set {_desc = value; } }

        int _damType;
        public int damType { get { return _damType;} set {_damType = value; } }

        int _damage;
        public int damage { get { return _damage;} set {_damage = value; } }

        double _duration;
        public double duration { get { return _duration;} set {_duration = value; } }

        public string GetAnimName()
        {
            // Every skill uses the same animation name, independent of its data.
            return "attack";
        }

        public string GetName()
        {
            return name;
        }

        public string GetSkillType()
        {
            return type;
        }

        public int GetUse()
        {
            return mp;
        }

        public string GetTimer()
        {
            return tigger;
        }

        public string GetDesc()
        {
            return desc;
        }

        /// <summary>
        /// Cached instance reused for all id 0 lookups; it is created once with default field
        /// values, so its strings are null and its numbers are 0.
        /// </summary>
        static TplRobotSkill norAtk = null;
        public static TplRobotSkill GetNormalAtk()
        {
            if(norAtk == null)
            {
                norAtk = new TplRobotSkill();
            }

            return norAtk;
        }

        public static TplRobotSkill GetTpl(int _Skill)
        {
            TplRobotSkill tpl = null;
            // Id 0 never reaches the template lookup; it returns the shared default instance
            // instead.
            if(_Skill == 0)
            {
                tpl = GetNormalAtk();
            }
            else
            {
                tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.RobotSkill, _Skill) as TplRobotSkill;
            }

            return tpl;
        }
    }


}
