using XLua;

namespace JiangHu
{
    /// <summary>
    /// Pool names are static fields, not constants or readonly, so they can be reassigned at
    /// runtime. Pool lookups use whatever value a field holds at the time of the call.
    /// </summary>
    [Hotfix]
    /// <summary>
    /// 池子的名字
    /// 原则上所有的池子都用该形式获取 为了方便管理
    /// </summary>
    public class QPoolName
    {
        /// <summary>
        /// debuff 1
        /// </summary>
        public static string particle_debuff1 = "Effect_hong1";

        /// <summary>
        /// debuff2
        /// </summary>
        public static string particle_debuff2 = "Effect_hong2";

        /// <summary>
        /// buff1
        /// </summary>
        public static string particle_buff1 = "Effect_lan1";

        /// <summary>
        /// buff2
        /// </summary>
        public static string particle_buff2 = "Effect_lan2";

        /// <summary>
        /// 子弹池子
        /// </summary>
        public static string bulletCtr = "bulletCtr";

        /// <summary>
        /// 传统的文字效果
        /// </summary>
        public static string hudText = "hudText";
    }
}
