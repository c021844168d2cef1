/*
 * Runs the popup for a dreamland's challenge events and point rewards. Enter takes a TplDreamland,
 * builds one row for each type-2 event, shows the current points as a number and a fill bar, and
 * refreshes the reward slots. Clicking a slot stores it and sends a fetch request, and
 * CallBackFetchDream marks that slot done when the reply's Result is 1. The static HaveInfo works
 * out the same reward states without the panel and drives the red dot on the selection panel.
 */
namespace JiangHu
{
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class DreamlandEventUICtr : QUIPanel
    {
        #region 字段

        private Text texName;
        private Image imgProgress;
        private Text texNowPoint;
        /// <summary>
        /// Reward slots, found under "reward" in Init. Their number is fixed by the prefab.
        /// </summary>
        private EventGetItemUICtr[] goodUICtrs;

        /// <summary>
        /// Row pool, reused across Enter calls. It grows as needed, and rows beyond the current
        /// list are hidden.
        /// </summary>
        private List<EvenItemtUICtr> listUi;
        private GameObject goPrefab;
        private GridLayoutGroup parentGrid;
        private RectTransform parentRect;

        private TplDreamland dreamland;
        private int nowPoint;
        /// <summary>
        /// The slot clicked last. The reply handler works on whatever slot this holds when the
        /// reply arrives.
        /// </summary>
        private EventGetItemUICtr itemUICtr;

        #endregion 字段

        #region 方法

        #region 父类方法

        public DreamlandEventUICtr()
        {
        }

        public override void Init()
        {
            base.Init();
            goPrefab = QLoad.LoadGo(eABType.GamePrefab, "DreamEventItem");
            listUi = new List<EvenItemtUICtr>();
            texName = GetTex("texDreamland");
            imgProgress = GetImg("imgProgress");
            texNowPoint = GetTex("texNowPoint");
            parentGrid = GetGo<GridLayoutGroup>("Parent");
            parentRect = parentGrid.transform as RectTransform;
            Transform tra = GetTra("reward");
            goodUICtrs = tra.GetComponentsInChildren<EventGetItemUICtr>();
            for (int i = 0; i < goodUICtrs.Length; i++)
            {
                // Each slot reports its clicks back to BtnRewardClick.
                goodUICtrs[i].Init(BtnRewardClick);
            }

            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.FetchDreamlandAwardRes, CallBackFetchDream);
        }

        protected override void End()
        {
            base.End();
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.FetchDreamlandAwardRes, CallBackFetchDream);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            if (0 < _Arg.Length)
            {
                dreamland = _Arg[0] as TplDreamland;
                // Type-2 events fill the list.
                List<TplDreamlandEvent> dlist = TplDreamlandEvent.GetTpls(dreamland.id, 2);
                InsItem(dlist);
                texName.text = dreamland.name + "挑战";
                // The points must be loaded before UpdateReward, because the slots compare them
                // against each reward.
                updatePointInfo();
                UpdateReward();
            }
        }

        #endregion 父类方法

        //更新奖励
        private void UpdateReward()
        {
            // Reward i is shown in slot i, in the order the templates are returned.
            List<TplDreamlandReward> dreamRewards = TplDreamlandReward.GetTpls(dreamland.id);
            for (int i = 0; i < dreamRewards.Count; i++)
            {
                TplDreamlandReward reward = dreamRewards[i];
                goodUICtrs[i].UpdateInfo(nowPoint, reward);
            }
        }

        /// <summary>
        /// Creates rows until the pool matches the list, hides any extras and fills the rest. For
        /// example, with a pool of 5 and a list of 3, rows 3 and 4 are hidden and rows 0 to 2 are
        /// updated.
        /// </summary>
        private void InsItem(List<TplDreamlandEvent> _List)
        {
            int len = listUi.Count;
            int newLen = _List.Count;
            if (len < newLen)
            {
                for (int i = len; i < newLen; i++)
                {
                    EvenItemtUICtr ctr = Instantiate(goPrefab, parentRect).GetComponent<EvenItemtUICtr>();
                    ctr.Init();
                    listUi.Add(ctr);
                }
            }
            else if (newLen < len)
            {
                for (int i = newLen; i < len; i++)
                {
                    listUi[i].HideInfo();
                }
            }

            for (int i = 0; i < newLen; i++)
            {
                listUi[i].UpdateInfo(_List[i]);
            }
            // The height is rows × cell height + 5; for example, 3 rows of 60 give 185.
            parentRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, newLen * parentGrid.cellSize.y + 5f);
            // Resets the content position so the list starts at the top.
            parentRect.localPosition = Vector3.zero;
        }

        private void updatePointInfo()
        {
            nowPoint = Singleton<GamePlayerMng>.Instance.GetDreamlandEventPoint(dreamland.id);
            texNowPoint.text = nowPoint.ToString();
            // Points are read on a 0–100 scale: 45 points fill 0.45 of the bar, and
            // Image.fillAmount clamps anything above 100 to full.
            imgProgress.fillAmount = nowPoint / 100f;
        }

        private void BtnRewardClick(EventGetItemUICtr _UICtr)
        {
            this.itemUICtr = _UICtr;
            var get = new { Id = _UICtr.reward.id };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.FetchDreamlandAwardReq, get);
        }

        private void CallBackFetchDream(JToken _Token)
        {
            // A Result of 1 counts as success, and every other value shows the failure message.
            bool bl = (int)_Token["Result"] == 1;
            if (bl)
            {
                Singleton<GamePlayerMng>.Instance.SetDreamlandEventState(itemUICtr.reward.id);
                itemUICtr.ShowSus();
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_Error_GeFail));
            }
        }

        /// <summary>
        /// Returns true as soon as any reward's state is 2. A null or empty reward list returns
        /// false.
        /// </summary>
        public static bool HaveInfo(int _Id)
        {
            bool bl = false;
            int point = Singleton<GamePlayerMng>.Instance.GetDreamlandEventPoint(_Id);
            List<TplDreamlandReward> dreamRewards = TplDreamlandReward.GetTpls(_Id);
            if (dreamRewards != null && 0 < dreamRewards.Count)
            {
                for (int i = 0; i < dreamRewards.Count; i++)
                {
                    int state = EventGetItemUICtr.GetState(point, dreamRewards[i]);
                    if (state == 2)
                    {
                        bl = true;
                        break;
                    }
                }
            }
            return bl;
        }

        public static void ShowInfo(TplDreamland _Tpl)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.Game,
                             QUIName_Game.DreamlandEventUICtr.ToString(), _Tpl);
        }

        #endregion 方法
    }
}
