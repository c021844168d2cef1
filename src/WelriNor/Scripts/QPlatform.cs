using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 平台信息
    /// </summary>
    public static class QPlatform
    {
        /// <summary>
        /// 资源包所在的平台文件夹 (the game ships Android and iOS bundles)
        /// </summary>
        public static string GetPlatformName()
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return "iOS";
            }
            return "Android";
        }

        /// <summary>
        /// 简单模式: no bundles, no download (QApp's inspector value)
        /// </summary>
        public static bool IsSimple()
        {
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
