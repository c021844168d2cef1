/*
 * Drives the task panel. Entering requests the task list, and the reply is stored in the player
 * manager and drawn by UpdateInfo onto pooled TaskItemUICtr cards. Claiming a task sends its
 * TaskId, and that reply also refreshes the stored tasks and redraws the cards. Network handlers
 * added in Init are removed in End.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
    public class TaskUICtr : QUIPanel
    {
        /// <summary>
        /// ui父类
        /// </summary>
        GridLayoutGroup parent;
        /// <summary>
        /// ui集合
        /// </summary>
        List<TaskItemUICtr> listUICtr;

        /// <summary>
        /// 预设
        /// </summary>
        GameObject goPrefab;

        public override void Init()
        {
            base.Init();
            InitBtnHaveSound("btnClose", CloseSelf);

            parent = GetGo<GridLayoutGroup>("Parent");
            // The card prefab is loaded once here. Cards are created from it on demand and kept in
            // listUICtr for reuse.
            goPrefab = QLoad.LoadGo(eABType.GamePrefab, "TaskItemUICtr");
            listUICtr = new List<TaskItemUICtr>();

            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetTaskRes, CallBackTask);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.FetchTaskRes, CallBackFetchTask);
        }
        protected override void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GetTaskRes, CallBackTask);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.FetchTaskRes, CallBackFetchTask);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetTaskReq, null);
           
        }

        /// <summary>
        /// 更新任务UI组件信息
        /// </summary>
        void UpdateInfo()
        {
            var model = Singleton<GamePlayerMng>.Instance.model.Tasks;
            // Only tasks with Status 0 are listed.
            List<JsonMissonModel> listTask = new List<JsonMissonModel>();
            var list = model.Task;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Status == 0)
                {
                    listTask.Add(list[i]);
                }
            }

            int preUINum = listUICtr.Count;
            // Shows one card more than the number of open tasks, capped at 3, with the extra card
            // as a countdown placeholder. One task gives 2 cards; 4 tasks give 3 cards and no
            // placeholder.
            var needUI = Math.Min(listTask.Count + 1, 3);
            if (preUINum < needUI)
            {
                // The pool only grows. Missing cards are created from the prefab and bound to
                // BtnFetchTask.
                for (int i = preUINum; i < needUI; i++)
                {
                    TaskItemUICtr tic = GameObject.Instantiate(goPrefab, parent.transform).GetComponent<TaskItemUICtr>();
                    tic.Init(BtnFetchTask);
                    listUICtr.Add(tic);
                }
            }
            else if (needUI < preUINum)
            {
                // Surplus cards are hidden, and ShowInfo or RefreshTimer reactivates them when
                // they are reused. The grid is then sized to needUI cells plus 10.
                for (int i = needUI; i < preUINum; i++)
                {
                    listUICtr[i].HideInfo();
                }
            }
            (parent.transform as RectTransform).SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, parent.cellSize.x * needUI + 10);
            // Slots below the task count show tasks in list order; the remaining slot shows the
            // countdown to the model's RefreshTime.
            for (int i = 0; i < needUI; i++)
            {
                if (i < listTask.Count)
                {
                    listUICtr[i].ShowInfo(listTask[i]);
                }
                else
                {
                    listUICtr[i].RefreshTimer(model.RefreshTime);
                }
            }
        }

        /// <summary>
        /// 摘取任务
        /// </summary>
        void BtnFetchTask(TaskItemUICtr _Task)
        {
            // Only the card's TaskId is sent, and CallBackFetchTask handles the reply.
            var tid = new { TaskId = _Task.Model().TaskId };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.FetchTaskReq, tid);
        }

        #region 响应回调
        /// <summary>
        /// 获取所有任务
        /// </summary>
        /// <param name="_Token"></param>
        void CallBackTask(JToken _Token)
        {
            // The task list reply is applied only while the panel is active in the hierarchy. The
            // fetch reply below is applied without this check.
            if (null != gameObject && gameObject.activeInHierarchy)
            {
                JsonTaskModel taskModel = _Token["TaskModel"].ToObject<JsonTaskModel>();
                Singleton<GamePlayerMng>.Instance.UpdateTaskInfo(taskModel);

                UpdateInfo();
            }
        }
        /// <summary>
        /// 摘取任务
        /// </summary>
        /// <param name="_Token"></param>
        void CallBackFetchTask(JToken _Token)
        {
            JsonTaskModel taskModel = _Token["TaskModel"].ToObject<JsonTaskModel>();
            Singleton<GamePlayerMng>.Instance.UpdateTaskInfo(taskModel);

            UpdateInfo();
        }

        #endregion
    }
}
