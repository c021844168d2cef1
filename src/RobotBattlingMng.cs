/*
 * Plays back a precomputed battle as a chain of UI callbacks. Enter stores the info and, after a
 * short loading screen, opens the battle window. Playback then walks info.Info round by round and
 * action by action, with each action's completion callback advancing to the next. battlingState
 * gates every step, and after the last round the win or loss window opens based on WinSide.
 */
using System;
using System.Linq;
using DG.Tweening;

namespace JiangHu
{
    public class RobotBattlingMng : MonoSingleton<RobotBattlingMng>
    {
        #region 数据

        private JsonGundamBattleInfo info;

        private RobotBattlingUICtr uiCtr;
        private int curRound;
        private int curAction;

        /// <summary>
        /// 0 未开始
        /// 1 战斗中
        /// 2 战斗结束
        /// </summary>
        private int battlingState = 0;

        /// <summary>
        /// It is kept so EndBattling can reopen the same system, and End then resets it to None.
        /// </summary>
        private eRobotSys type = eRobotSys.None;
        #endregion

        #region 系统接口

        public void SetSysData(eRobotSys _Data)
        {
            type = _Data;
        }

        #endregion

        #region 表现逻辑

        public void Enter(JsonGundamBattleInfo _Info)
        {
            info = _Info;
            battlingState = 1;
            MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_battling_bgsound, 1f);
            LoadRes(OpenBattlingUI);
        }

        public void End()
        {
            battlingState = 0;
            type = eRobotSys.None;
        }


        public void EndBattling()
        {
            MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_map_bgsound, 1f);
            MonoSingleton<RobotMng>.Instance.OpenSys(type);
            End();
        }

        public JsonGundamBattleInfo GetBattleInfo()
        {
            return info;
        }
        #endregion

        #region 内部方法
        private void ShowRound()
        {
            if (battlingState != 1)
            {
                return;
            }
            uiCtr.ShowRound(curRound);

            curAction = 0;
            ShowAction();
        }

        private void ShowAction()
        {
            if (battlingState != 1)
            {
                return;
            }
            var _Data = info.Info[curRound][curAction];
            // The first argument tells the UI whether this is the round's last action; in a
            // three-action round it is true only when curAction is 2.
            uiCtr.ShowAction(curAction + 1 == info.Info[curRound].Count, _Data, ActionFinsh);
        }

        private void ActionFinsh()
        {
            if (battlingState != 1)
            {
                return;
            }
            int _Max = info.Info[curRound].Count - 1;
            if (curAction < _Max)
            {
                curAction++;
                ShowAction();
            }
            else
            {
                RoundFinsh();
            }
        }

        private void RoundFinsh()
        {
            if (battlingState != 1)
            {
                return;
            }
            // If another round remains, the chain continues. Otherwise the state becomes 2 so no
            // further step runs, and the outcome window opens only after MoveBack completes.
            if (curRound < info.Info.Count - 1)
            {
                curRound++;
                ShowRound();
            }
            else
            {
                battlingState = 2;
                uiCtr.MoveBack(() =>
                {
                    // WinSide 1 shows the win window with the awards, and any other value opens
                    // the loss window.
                    if (info.WinSide == 1)
                    {
                        RobotWinUICtr.Open(info.Awards);
                    }
                    else
                    {
                        RobotLoserUICtr.Open();
                    }
                });

            }

        }

        private void LoadRes(Action _DelFinsh)
        {
            Singleton<LoadingMng>.Instance.StartLoading(true);
            Singleton<LoadingMng>.Instance.UpdtaeProgress(1.0f, string.Empty);
            // The loading screen shows full progress for half a second and is hidden before the
            // callback runs.
            QTool.WaitTime(0.5f, () => { Singleton<LoadingMng>.Instance.HideLoading(); _DelFinsh.Invoke(); }, string.Empty);
        }

        private void OpenBattlingUI()
        {
            uiCtr = MonoSingleton<QUISingleton>.Instance.OpenWindow(eABType.RobotPrefab, QUIName_Robot.RobotBattlingUICtr.ToString()) as RobotBattlingUICtr;
            uiCtr.BattlingStart(info);
            curRound = 0;
            ShowRound();
        }

        #endregion
    }
}
