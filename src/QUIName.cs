using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// Each value must equal its enum's member count after None. Load loops run from 1 to the
    /// value, so a larger value queues names that match no prefab, and a smaller one skips the last
    /// members.
    /// </summary>
    public class QUIName
    {
        /// <summary>
        /// 游戏界面
        /// </summary>
        public static int GameLength = 22;
        /// <summary>
        /// 梦境UI
        /// </summary>
        public static int DreamLength = 30;
        /// <summary>
        /// 噩梦UI
        /// </summary>
        public static int RobotLength = 15;
        /// <summary>
        /// 抽卡
        /// </summary>
        public static int DrawLength = 3;
        /// <summary>
        /// 梦境和游戏
        /// </summary>
        public static int DreamandGameLength = 7;
        /// <summary>
        /// 游戏和噩梦
        /// </summary>
        public static int RobotandGameLength = 1;
        /// <summary>
        /// 常规
        /// </summary>
        public static int UnlessLoginLength = 2;
        /// <summary>
        /// 公用
        /// </summary>
        public static int CommonLength = 2;
    }
}
