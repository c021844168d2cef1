/*
 * Holds a robot's base stats from the RobotProp template table and maps robot property enum values
 * onto them. GetTpl fetches a row by id from the shared template tool, and GetProperty then reads
 * one stat by enum, so callers can query any stat generically without naming each property.
 */
namespace JiangHu
{
    public class TplRobotProp : TplData
    {
        string _name;
        public string name { get { return _name;} set {_name = value; } }

        int _hp;
        public int hp { get { return _hp;} set {_hp = value;} }

        int _mp;
        public int mp { get { return _mp;} set {_mp = value; } }

        int _minAtk;
        public int minAtk { get { return _minAtk;} set {_minAtk = value;} }

        int _maxAtk;
        public int maxAtk { get { return _maxAtk;} set {_maxAtk = value; } }

        int _speed;
        public int speed { get { return _speed;} set {_speed = value; } }

        int _hit;
        public int hit { get { return _hit;} set {_hit = value; } }

        int _dodge;
        public int dodge { get { return _dodge;} set {_dodge = value; } }

        int _def;
        public int def { get { return _def;} set {_def = value; } }

        int _ptr;
        public int ptr { get { return _ptr;} set {_ptr = value; } }

        int _crit;
        public int crit { get { return _crit;} set {_crit = value; } }

        int _resi;
        public int resi { get { return _resi;} set {_resi = value; } }
   
        public string GetName()
        {
            return name;
        }

        /// <summary>
        /// Returns the same skeleton data name for every robot, regardless of this row's values.
        /// </summary>
        public string GetSpineModle()
        {
            return "jiguanshou_SkeletonData";
        }
        public static TplRobotProp GetTpl(int _Id)
        {
            // Returns null when the stored entry isn't a TplRobotProp, since the result is cast
            // with as.
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.RobotProp, _Id) as TplRobotProp;
        }

        /// <summary>
        /// Switches over the enum and copies the matching field into num; for example, passing
        /// Speed returns the speed value.
        /// </summary>
        public int GetProperty(eRobotProperty _Pro)
        {
            int num = 0;
            switch (_Pro)
            {
                case eRobotProperty.Hp:
                    num = hp;
                    break;
                case eRobotProperty.Mp:
                    num = mp;
                    break;
                // ExtraHp has no backing field in this class, so it always reports 0.
                case eRobotProperty.ExtraHp:
                    num = 0;
                    break;
                case eRobotProperty.MinAtk:
                    num = minAtk;
                    break;
                case eRobotProperty.MaxAtk:
                    num = maxAtk;
                    break;
                case eRobotProperty.Speed:
                    num = speed;
                    break;
                case eRobotProperty.Hit:
                    num = hit;
                    break;
                case eRobotProperty.Dodge:
                    num = dodge;
                    break;
                case eRobotProperty.Ptr:
                    num = ptr;
                    break;
                case eRobotProperty.Def:
                    num = def;
                    break;
                case eRobotProperty.Crit:
                    num = crit;
                    break;
                case eRobotProperty.Resi:
                    num = resi;
                    // Any enum value without a case skips every branch and leaves num at its
                    // starting value of 0.
                    break;
            }
            return num;
        }
    }


}
