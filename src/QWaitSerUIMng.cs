/*
 * Builds the waiting spinner once, hidden under the UI parent, in the private constructor. Show
 * activates it, moves it to the last sibling so it draws over other UI, and plays the spinner
 * frames. Hide hides the frame control and the spinner. The frames load on the first Show and are
 * kept.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 等待服务器: 请求等待回复时显示在最上层的转圈界面
    /// </summary>
    public class QWaitSerUIMng : Singleton<QWaitSerUIMng>
    {
        /// <summary>
        /// 转圈动画的帧数(common/sprite 里的 waitSer_00 .. waitSer_11)
        /// </summary>
        const int loadingLength = 12;

        GameObject go;
        QTexsCtr loadingCtr;
        List<Sprite> loadingSpr;

        private QWaitSerUIMng()
        {
            GameObject preWait = MonoSingleton<QResourceMng>.Instance.LoadResource<GameObject>("Prefabs/Loading/WaitSerUICtr");
            go = GameObject.Instantiate<GameObject>(preWait, QTool.GetUIParent());
            Image imgLoading = go.transform.Find("imgLoading").GetComponent<Image>();
            loadingCtr = imgLoading.gameObject.AddComponent<QTexsCtr>();
            loadingCtr.SetImage(imgLoading);
            loadingCtr.SetSave();
            loadingCtr.SetLoop(true);
            go.SetActive(false);
        }

        public void Show()
        {
            go.SetActive(true);
            // The last sibling under a parent draws on top, so the spinner covers panels opened
            // before it.
            go.transform.SetAsLastSibling();
            loadingCtr.PlayAnim(GetLoadingSpr());
        }

        public void Hide()
        {
            loadingCtr.ShowOrHide(false);
            go.SetActive(false);
        }

        /// <summary>
        /// 转圈动画的序列帧
        /// </summary>
        public List<Sprite> GetLoadingSpr()
        {
            // An empty list is rebuilt too, so a call after every load failed tries again.
            if (loadingSpr == null || loadingSpr.Count == 0)
            {
                loadingSpr = new List<Sprite>();
                for (int i = 0; i < loadingLength; i++)
                {
                    // Names are padded to two digits: i = 3 gives waitSer_03 and i = 11 gives
                    // waitSer_11. A missing sprite is skipped, which shortens the animation.
                    Sprite spr = QLoad.LoadSprite(eABType.CommonSprite, "waitSer_" + (i < 10 ? "0" + i : i.ToString()));
                    if (spr != null)
                    {
                        loadingSpr.Add(spr);
                    }
                }
            }
            return loadingSpr;
        }
    }
}
