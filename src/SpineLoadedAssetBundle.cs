/*
 * Adds a use count to NormalLoadedAssetBundle. Enter raises it and Exit lowers it; once the count
 * reaches zero or less, Exit unloads the bundle and returns true so the owner can drop its
 * reference. qh unloads directly without touching the count.
 */
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// Spine加载
    /// </summary>
    public class SpineLoadedAssetBundle : NormalLoadedAssetBundle
    {
        public SpineLoadedAssetBundle(AssetBundle assetBundle) : base(assetBundle)
        {

        }

        private int useCount = 0;
        //释放资源

        public override void Unload()
        {
            base.Unload();
        }
        //进入

        public void Enter()
        {
            useCount++;
        }
        //退出

        public bool Exit()
        {
            useCount--;
            bool flag = false;
            if (useCount <= 0)
            {
                flag = true;
                Unload();
            }
            return flag;
        }

        /// <summary>
        /// 新加
        /// </summary>
        public void qh()
        {
            base.Unload();
        }
    }
}
