using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 平台信息
    /// </summary>
    public static class QPlatform
    {
        /// <summary>
        /// 资源包所在的平台文件夹(只有 Android 和 iOS)
        /// </summary>
        public static string GetPlatformName()
        {
            // Every platform other than IPhonePlayer, including the editor, uses the Android
            // folder.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return "iOS";
            }
            return "Android";
        }

        /// <summary>
        /// 简单模式: 不用资源包, 不下载(QApp 面板上的值)
        /// </summary>
        public static bool IsSimple()
        {
            // Read from the QApp singleton on every call, not cached.
            return MonoSingleton<QApp>.Instance.isSimple;
        }

        /// <summary>
        /// 版本文件名
        /// </summary>
        public static string GetVerisonFileName()
        {
            return "version.json";
        }
    }
}
