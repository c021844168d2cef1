/*
 * Animation state names used by robot code, kept as static strings.
 */
namespace JiangHu
{
    public class RobotAnimName
    {
        public static string standby = "standby";
        public static string atk = "attack";
        public static string damage = "attacked";
        public static string buff = "buff";
        public static string dead = "dead";
    }
}
