/*
 * A reward cell on a points track. UpdateInfo fills it from a reward template and works out a
 * state from the player's points and claim record, and that state decides what a click does. In
 * state 1 a click shows item details, in state 2 it hands the cell to the owner's callback to
 * claim, and in state 3 the cell only shows the claimed mark.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 事件进度物品UI
    /// </summary>
    public class EventGetItemUICtr : QUIBase
    {
        #region Field

        Image imgFinsh;
        Text texPoint;
        GoodUICtr goodUICtr;

        public TplDreamlandReward reward;
        System.Action<EventGetItemUICtr> del;
        int curState = 1;

        #endregion

        #region Custom

        public void Init(System.Action<EventGetItemUICtr> _Del)
        {
            del = _Del;
            imgFinsh = GetImg("imgGeted");
            texPoint = GetTex("texPoint");
            goodUICtr = this.GetGo<GoodUICtr>("GoodUICtr");
            goodUICtr.Init(new System.Action<GoodUICtr>(BtnGetClick));
        }

        public void UpdateInfo(int _Point, TplDreamlandReward _Reward)
        {
            gameObject.SetActive(true);

            reward = _Reward;
            texPoint.text = _Reward.point.ToString();
            JsonItemModel item = new JsonItemModel(_Reward.reward[0], _Reward.reward[1]);
            goodUICtr.ShowInfo(item, -1);
            curState = GetState(_Point, reward);
            ShowGet(curState);
            // Only state 1 gets the highlight colour; reachable and claimed rewards show white.
            string hart = curState == 1 ? "#E83654FF" : "#FFFFFFFF";
            texPoint.color = QExtend.HexToColor(hart);
        }

        /// <summary>
        /// 显示已领取的效果
        /// </summary>
        public void ShowSus()
        {
            // Only the claimed mark changes here; curState keeps its old value until UpdateInfo
            // runs again.
            ShowGet(3);
        }

        /// <summary>
        /// 设置为已经领取
        /// </summary>
        /// <param name="_State"></param>
        void ShowGet(int _State)
        {
            imgFinsh.gameObject.SetActive(_State == 3);
        }

        public void HideInfo()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 获取当前奖励状态
        /// </summary>
        /// <param name="_Point"></param>
        /// <param name="_Reward"></param>
        /// <returns></returns>
        public static int GetState(int _Point, TplDreamlandReward _Reward)
        {
            // States are 1 when below the required points, 2 when reached, and 3 when recorded as
            // claimed, which overrides the others. With reward.point 50, 30 points gives 1 and 60
            // points gives 2.
            bool isCanGet = _Reward.point <= _Point;
            int state = 1;
            if (isCanGet)
                state = 2;
            if (Singleton<GamePlayerMng>.Instance.GetDreamlandEventState(_Reward))
                state = 3;
            return state;
        }

        void BtnGetClick(GoodUICtr _GoodUI)
        {
            // State 3 matches neither branch, so a claimed reward ignores clicks.
            if (curState == 2)
                del(this);
            else if (curState == 1)
                GoodUICtr.NormalShowInfo(_GoodUI);
        }

        #endregion Custom
    }
}
