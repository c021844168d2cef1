/*
 * Shows an end-of-run results popup in three stages: a score list, paged event progress rows, then
 * a reward view. Enter stores the callback, reward, winner flag, event list and count, then shows
 * scores. BtnSureClick is bound to btnSure and uses curInfo to move to the next stage. It skips
 * events when the list is empty and skips rewards when GetHaveReward is false. Each stage restarts
 * its own coroutine, which keeps the button hidden until its animation ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace JiangHu
{
    public class EndDreamlandUICtr : QUIPanel
    {
        //展示奖励信息
        private GameObject goGoods;
        //展示得分信息
        private GameObject goScore;
        //展示事件信息
        private GameObject goEvent;
        //事件Parent
        private RectTransform traEventParent;
        //确认按钮
        private Button btnSure;
        //getGood：重生
        private Text texBtnInfo;
        //结算失败
        private Image imgLoser;
        //结算胜利
        private Image imgWinner;

        //得分容器
        private List<EndScoreItemUICtr> scores;
        //事件容器
        private List<EndEventItemUICtr> events;

        private int curInfo;//1:得分；2：事件；3：拿到奖励
        /// <summary>
        /// Zero-based page of dreamEvents shown in the event stage; reset to 0 on entering it and
        /// advanced by BtnSureClick.
        /// </summary>
        private int eventIndex;

        /// <summary>
        /// Events per page; the page count rounds up, so 15 events give (15 + 6) / 7 = 3 pages.
        /// </summary>
        private int onePage = 7;
        /// <summary>
        /// Upper bound on the combined reward entries passed to the inventory in ShowGoods.
        /// </summary>
        private int maxShowConut = 10;

        //玩家获得的奖励（重生）
        private JosnDreamlandReward reward;
        private bool isWinner;
        //事件数据集合
        private List<TplDreamlandEvent> dreamEvents;
        //金币
        private Text texDiammon;
        //展示获得buff和重生卡牌使用
        private InventoryUICtr inventory;

        /// <summary>
        /// Callback taken from Enter and invoked by RealEnd when the flow finishes.
        /// </summary>
        private Action delSure;

        /// <summary>
        /// Target value for the counter tween in IeAnimGood; it also sets that tween's duration.
        /// </summary>
        private int nexCount;

        private Coroutine corGood;
        private Coroutine corScore;
        /// <summary>
        /// Fade length and gap per row; IeScoreAnim raises them for the last score row, so
        /// ShowEvents puts them back before animating events.
        /// </summary>
        private float fadeTimr = 0.4f;
        private float betweenTimer = 0.15f;
        private Coroutine corEvent;

        /// <summary>
        /// Looks up the child widgets and builds the reward inventory and the seven score rows
        /// once; ShowEvents creates event rows later, on demand.
        /// </summary>
        public override void Init()
        {
            base.Init();
            goGoods = GetGo("goodUI");
            goScore = GetGo("scoreUI");
            goEvent = GetGo("eventUI");

            traEventParent = GetTra("goEventParent") as RectTransform;

            texDiammon = GetTex("texDiammon");

            btnSure = InitBtnHaveSound("btnSure", BtnSureClick);
            texBtnInfo = GetTex("texBtnInfo");

            imgWinner = GetImg("titleWinner");
            imgLoser = GetImg("titleLoser");

            inventory = gameObject.AddComponent<InventoryUICtr>();
            inventory.Init(GoodUICtr.NormalShowInfo, 5);
            inventory.SetNoChangeParent();

            InitScore();

            events = new List<EndEventItemUICtr>();
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // Arguments are read by position in the order Open passes them: callback, reward,
            // winner flag, event list, count.
            delSure = (Action)_Arg[0];
            reward = _Arg[1] as JosnDreamlandReward;
            isWinner = (bool)(_Arg[2]);
            dreamEvents = (List<TplDreamlandEvent>)_Arg[3];
            nexCount = (int)_Arg[4];

            ShowScores();
        }

        /// <summary>
        /// Reward stage: fills the inventory, resets the counter text to 0 and starts IeAnimGood to
        /// count it up to nexCount.
        /// </summary>
        private void ShowGoods()
        {
            curInfo = 3;

            goGoods.SetActive(true);
            goScore.SetActive(false);
            goEvent.SetActive(false);

            // Items fill slots before maps, up to maxShowConut in total; with 8 items and 5 maps
            // the list gets all 8 items and the first 2 maps.
            List<IGoodUI> iGoods = new List<IGoodUI>();
            for (int i = 0; i < reward.Items.Count; i++)
            {
                JsonItemModel item = reward.Items[i];
                if (iGoods.Count < maxShowConut)
                {
                    iGoods.Add(item);
                }
            }
            for (int i = 0; i < reward.Maps.Count; i++)
            {
                if (iGoods.Count < maxShowConut)
                {
                    iGoods.Add(reward.Maps[i]);
                }
            }
            inventory.UpdateGood(iGoods);

            texDiammon.text = "0";
            // A win shows the confirm label and a loss the rebirth label; either way the next
            // press reaches RealEnd through case 3.
            texBtnInfo.text = isWinner ? "确定" : "重生";

            imgWinner.gameObject.SetActive(isWinner);
            imgLoser.gameObject.SetActive(!isWinner);

            if (corGood != null)
            {
                StopCoroutine(corGood);
            }
            corGood = StartCoroutine(IeAnimGood());
        }

        /// <summary>
        /// Score stage: fills all seven rows from the cached dreamland player data and starts their
        /// staggered fade-in.
        /// </summary>
        private void ShowScores()
        {
            curInfo = 1;
            texBtnInfo.text = "确定";

            goGoods.SetActive(false);
            goScore.SetActive(true);
            goEvent.SetActive(false);

            CacheDreamlandPlayerData cacheDreamlandData = Singleton<GamePlayerMng>.Instance.GetDreamlandPlayer();

            // The last row shows the running total, which includes its own value: row scores 5, 5,
            // 5, 5, 5, 5 and 3 make the last row read 33.
            int cur = 0;
            for (int i = 0; i < scores.Count; i++)
            {
                EndScoreItemUICtr item = scores[i];
                int num = cacheDreamlandData.GetEndDreamScore(i);
                cur += num;
                if (i == scores.Count - 1)
                {
                    num = cur;
                }
                item.Show(QLangeage.GetEndDreamScore(i), num);
            }

            if (corScore != null)
            {
                StopCoroutine(corScore);
            }
            corScore = StartCoroutine(IeScoreAnim());
        }

        /// <summary>
        /// Event stage: shows the page at eventIndex, reusing row objects across pages and creating
        /// only the rows still missing.
        /// </summary>
        private void ShowEvents()
        {
            goGoods.SetActive(false);
            goScore.SetActive(false);
            goEvent.SetActive(true);
            curInfo = 2;

            int pageCount = (dreamEvents.Count + onePage - 1) / onePage;

            // While pages remain the button shows the next-page label, and on the last page the
            // confirm label; BtnSureClick uses the same page test.
            string btnInfo = string.Empty;
            if (eventIndex < pageCount - 1)
            {
                btnInfo = "下一页";
            }
            else
            {
                btnInfo = "确定";
            }
            texBtnInfo.text = btnInfo;

            // Rows on this page are the events left after earlier pages, capped at seven; with 15
            // events, page index 2 has 15 - 14 = 1 row.
            int sy = dreamEvents.Count - eventIndex * onePage;
            int curCount = Math.Min(sy, 7);
            int count = events.Count;
            // The row prefab is loaded only when new rows are needed; surplus rows from a longer
            // earlier page are hidden instead of destroyed.
            if (count < curCount)
            {
                GameObject go = QLoad.LoadGo(eABType.DreamAndGamePrefab, "dreamEventItem");
                for (int i = count; i < curCount; i++)
                {
                    EndEventItemUICtr eventCtr = GameObject.Instantiate(go, traEventParent).GetComponent<EndEventItemUICtr>();
                    eventCtr.Init();
                    events.Add(eventCtr);
                }
            }
            else if (curCount < count)
            {
                for (int i = curCount; i < count; i++)
                {
                    events[i].Hide();
                }
            }
            for (int i = 0; i < curCount; i++)
            {
                int index = eventIndex * onePage + i;
                events[i].ShowInfo(dreamEvents[index]);
            }
            QExtend.ForceRebuildLayoutImmediate(traEventParent);

            fadeTimr = 0.4f;
            betweenTimer = 0.15f;
            if (corEvent != null)
            {
                StopCoroutine(corEvent);
            }
            corEvent = StartCoroutine(IeEventAnim());
        }

        /// <summary>
        /// Creates the seven score rows once under goScoreParent; each row's Init hides it until
        /// ShowScores fills it.
        /// </summary>
        private void InitScore()
        {
            RectTransform traScoreParent = GetTra("goScoreParent") as RectTransform;
            scores = new List<EndScoreItemUICtr>();

            GameObject go = QLoad.LoadGo(eABType.DreamAndGamePrefab, "scoreItem");
            for (int i = 0; i < 7; i++)
            {
                EndScoreItemUICtr ctr = GameObject.Instantiate(go, traScoreParent).GetComponent<EndScoreItemUICtr>();
                ctr.transform.localScale = Vector3.one;
                ctr.Init();
                scores.Add(ctr);
            }
            QExtend.ForceRebuildLayoutImmediate(traScoreParent);
        }

        /// <summary>
        /// Advances the stage held in curInfo: scores go to events, the last event page goes to
        /// rewards or to RealEnd, and rewards go to RealEnd.
        /// </summary>
        private void BtnSureClick()
        {
            switch (curInfo)
            {
                case 1:
                    if (0 < dreamEvents.Count)
                    {
                        eventIndex = 0;
                        ShowEvents();
                    }
                    else
                    {
                        // With no events the event stage is skipped: setting curInfo to 2 and
                        // calling again lands in case 2, where pageCount is 0, so the page test
                        // fails and the reward check runs.
                        curInfo = 2;
                        BtnSureClick();
                    }
                    break;
                case 2:
                    // Same rounding as ShowEvents, so the button label and this test agree on
                    // which page is last.
                    int pageCount = (dreamEvents.Count + onePage - 1) / onePage;
                    if (eventIndex < pageCount - 1)
                    {
                        eventIndex++;
                        ShowEvents();
                    }
                    else if (reward.GetHaveReward())
                    {
                        ShowGoods();
                    }
                    else
                    {
                        RealEnd();
                    }
                    break;
                case 3:
                    RealEnd();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Passes string.Empty to both dreamland setters of GamePlayerMng before invoking the
        /// callback given to Enter.
        /// </summary>
        private void RealEnd()
        {
            Singleton<GamePlayerMng>.Instance.SetDreamlandMap(string.Empty);
            Singleton<GamePlayerMng>.Instance.SetDreamlandPlayer(string.Empty);
            delSure();
        }

        /// <summary>
        /// Waits one frame, hides the button and tweens the coin count from 0 to nexCount.
        /// </summary>
        private IEnumerator IeAnimGood()
        {
            yield return 0;
            ShowOrHideBtn(false);
            int value = 0;
            float time = 0;
            if (0 < nexCount)
            {
                // Duration is a tenth of a second per unit, capped at one second: 4 gives 0.4 s
                // and 25 gives 1 s; with nexCount 0 no tween runs and the wait is 0.
                time = nexCount / 10f;
                if (1 < time)
                {
                    time = 1;
                }
                DOTween.To(() => value, x => value = x, nexCount, time).SetEase(Ease.Linear).OnUpdate(() =>
                {
                    texDiammon.text = value.ToString();
                });
            }
            yield return new WaitForSeconds(time);
            ShowOrHideBtn(true);
        }

        /// <summary>
        /// Hides every row's graphics instantly, waits a frame, then reveals the rows one by one.
        /// </summary>
        private IEnumerator IeScoreAnim()
        {
            ShowOrHideBtn(false);
            for (int i = 0; i < scores.Count; i++)
            {
                scores[i].DoAnim(false, 0);
            }
            yield return 0;

            for (int i = 0; i < scores.Count; i++)
            {
                // The last row, the total, gets a longer pause and fade: the first six rows start
                // 0.15 s apart, then 0.6 s later the total fades in over 1 s.
                if (i == scores.Count - 1)
                {
                    fadeTimr = 1;
                    betweenTimer = 0.6f;
                }
                yield return new WaitForSeconds(betweenTimer);
                scores[i].DoAnim(true, fadeTimr);
            }
            ShowOrHideBtn(true);
            corScore = null;
        }

        /// <summary>
        /// Works like IeScoreAnim but fades each row before waiting, using the timers set by
        /// ShowEvents.
        /// </summary>
        private IEnumerator IeEventAnim()
        {
            ShowOrHideBtn(false);
            for (int i = 0; i < events.Count; i++)
            {
                events[i].DoAnim(false, 0);
            }
            yield return 0;

            for (int i = 0; i < events.Count; i++)
            {
                events[i].DoAnim(true, fadeTimr);
                yield return new WaitForSeconds(betweenTimer);
            }
            ShowOrHideBtn(true);
            corEvent = null;
        }

        private void ShowOrHideBtn(bool _Value)
        {
            btnSure.gameObject.SetActive(_Value);
        }

        public static void Open(Action _Sure, JosnDreamlandReward _Reward, bool _Winner, List<TplDreamlandEvent> _Infos, int _NextCount)
        {
            QUISingleton.Instance.OpenPopupNormal(eABType.DreamAndGamePrefab, QUIName_DreamAndGame.EndDreamlandUICtr.ToString(), _Sure, _Reward, _Winner, _Infos, _NextCount);
        }
    }
}
