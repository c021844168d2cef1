/*
 * Drives NPC dialog as a sequence of text lines. ShowInfo builds the DialogUICtr panel once
 * through Init, stores the lines and shows the first one. The panel's next-click calls BtnNext,
 * which advances curIndex until the lines run out. At the end BtnNext hides the panel, clears the
 * shared info, length, curIndex and callback state, and then runs the finish callback. A new
 * ShowInfo only starts lines while info is null, which means no dialog is in progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace JiangHu
{
    /// <summary>
    /// NPC对话控制类
    /// </summary>
    public class DialogMng : MonoSingleton<DialogMng>
    {
        /// <summary>
        /// Runs once after the last line is dismissed; BtnNext clears it before invoking it.
        /// </summary>
        private Action delFinsh = null;
        private DialogUICtr dialogui = null; //对话界面

        private List<string> info = null; //文字信息
        private int length = 0;
        private int curIndex = 0;

        #region Init
        private void Init()
        {
            if (dialogui == null)
            {
                GameObject go = QLoad.LoadGo(eABType.UnlessLoginPrefab, "DialogUICtr");
                go = Instantiate(go, QTool.GetUIParent()) as GameObject;
                dialogui = go.GetComponent<DialogUICtr>();
                // Passing BtnNext makes the panel's click advance this dialog. State is reset
                // whenever the panel is rebuilt, including after ClearUI.
                if (dialogui != null) { dialogui.Init(BtnNext); }

                ResetInfo();
            }
        }
        #endregion

        /// <summary>
        /// 清空UI
        /// </summary>
        public void ClearUI()
        {
            if (dialogui != null)
            {
                DestroyObject(dialogui.gameObject);
            }
            dialogui = null;
        }

        #region ShowInfo
        /// <summary>
        /// 显示
        /// </summary>
        public void ShowInfo(string _Info, Action _DelFinsh = null)
        {
            ShowInfo(new List<string>() { _Info }, _DelFinsh);
        }

        /// <summary>
        /// 显示
        /// </summary>
        public void ShowInfo(List<string> _Info, Action _DelFinsh = null)
        {
            Init();
            // The callback is stored before the info check. A call during a running dialog keeps
            // that dialog's lines but replaces its callback, and an empty or null list shows
            // nothing.
            delFinsh = _DelFinsh;

            if (info == null)
            {
                if (_Info != null && 0 < _Info.Count)
                {
                    info = _Info;
                    curIndex = 0;
                    length = info.Count;
                    dialogui.Show(info[curIndex]);
                }
            }
        }

        private void ResetInfo()
        {
            curIndex = 0;
            length = 0;
            info = null;
            delFinsh = null;
        }
        #endregion

        #region 点击下一个
        private void BtnNext()
        {
            curIndex++;
            // curIndex has passed the last line. With 2 lines, the first click makes curIndex 1
            // and shows info[1]; the second makes it 2, and 2 < 3 ends the dialog.
            if (length < curIndex + 1) //结束可以发送下一步指引了
            {
                dialogui.Hide();
                // The callback is copied and the state reset before invoking it, so the callback
                // can start a new ShowInfo, which needs info to be null.
                Action finish = delFinsh;
                ResetInfo();
                if (finish != null) { finish(); }
            }
            else
            {
                dialogui.Show(info[curIndex]);
            }
        }
        #endregion
    }
}
