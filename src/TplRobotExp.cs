/*
 * Holds one robot experience row per level, exposing level, level experience, monster experience
 * and equipment upgrade values as settable properties.
 */
namespace JiangHu
{
    public class TplRobotExp : TplData
    {
        int _level;
        public int level { get { return _level;} set {_level = value;} }

        int _levelExp;
        public int levelExp { get { return _levelExp;} set {_levelExp = value;} }

        int _monsterExp;
        public int monsterExp { get { return _monsterExp;} set {_monsterExp = value;} }

        int _equipUpgrade;
        public int equipUpgrade { get { return _equipUpgrade;} set {_equipUpgrade = value;} }

        public static TplRobotExp GetTpl(int _Level)
        {
            // Looks the row up by level; the as cast yields null if the stored entry is another
            // type.
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.RobotExp, _Level) as TplRobotExp;
        }
    }


}
