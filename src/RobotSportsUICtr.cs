/*
 * Shows the arena panel: the player's rank, the remaining challenge count and one
 * HeroInfoItemUICtr per enemy. Arena data arrives only through the RefreshArenaInfoRes callback,
 * which stores it in info and redraws the panel if it is active. Enter first draws whatever info
 * already holds and then sends a refresh request. The handler added in Init is removed in End.
 * RequreFighting takes an enemy model, checks the remaining count and sends the battle request.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 竞技场: 我的排名, 剩余挑战次数, 可挑战的对手(各一个 HeroInfoItemUICtr)
    /// </summary>
    public class RobotSportsUICtr : QUIPanel
    {
        private Text texRank;
        private Text texArenaNum;
        private HeroInfoItemUICtr itemPrefab;
        private List<HeroInfoItemUICtr> listItem;
        private JsonArenaInfoModel info;

        public override void Init()
        {
            base.Init();
            texRank = GetTex("texRank");
            texArenaNum = GetTex("texArenaNum");
            itemPrefab = GetGo<HeroInfoItemUICtr>("heroInfoItem");
            itemPrefab.gameObject.SetActive(false);
            listItem = new List<HeroInfoItemUICtr>();
            InitBtnHaveSound("btnRecord", BtnRecordClick);
            InitBtnHaveSound("btnRefresh", BtnRefreshClick);
            InitBtnHaveSound("btnClose", CloseSelf);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.RefreshArenaInfoRes, CallBackRefreshArenaInfo);
        }

        protected override void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.RefreshArenaInfoRes, CallBackRefreshArenaInfo);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // On the first open info is still null, so this draws zero enemies. The refresh
            // response fills the panel in later.
            UpdatePanel();
            BtnRefreshClick();
        }

        public override void UpdatePanel()
        {
            List<JsonArenaDataModel> enemy = null;
            if (info != null)
            {
                texRank.text = "排名：" + info.MyRank;
                // When ArenaNum is null, texArenaNum keeps whatever text it had before.
                if (info.ArenaNum != null)
                {
                    texArenaNum.text = info.ArenaNum.Num + "/" + info.ArenaNum.MaxNum;
                }
                enemy = info.Enemy;
            }
            int count = enemy == null ? 0 : enemy.Count;
            // The pool grows only. Each new item gets Init(this) once, right after it is cloned
            // from the hidden prefab.
            for (int i = listItem.Count; i < count; i++)
            {
                HeroInfoItemUICtr item = Instantiate(itemPrefab.gameObject, itemPrefab.transform.parent).GetComponent<HeroInfoItemUICtr>();
                item.Init(this);
                listItem.Add(item);
            }
            for (int i = 0; i < listItem.Count; i++)
            {
                // Items beyond the enemy count are given null rather than being deactivated here.
                // What they then show depends on HeroInfoItemUICtr.Show.
                listItem[i].Show(i < count ? enemy[i] : null);
            }
        }

        /// <summary>
        /// 挑战一个对手; 战斗由 GundamBattleRes 返回, 之后打开战斗记录
        /// </summary>
        public void RequreFighting(JsonArenaDataModel _Model)
        {
            if (_Model == null)
            {
                return;
            }
            // The request is blocked only when the count is known and is 0 or less. If info or
            // ArenaNum is null, the request is sent anyway.
            if (info != null && info.ArenaNum != null && info.ArenaNum.Num <= 0)
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("挑战次数不足");
                return;
            }
            MonoSingleton<RobotBattlingMng>.Instance.SetSysData(eRobotSys.Arena);
            Singleton<ArenaMng>.Instance.SetLookRecord();
            var _Param = new { Id = _Model.Id };
            // The enemy is identified to the server only by its Id.
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.ArenaBattleReq, _Param);
        }

        private void BtnRecordClick()
        {
            RobotRecordUICtr.Show();
        }

        private void BtnRefreshClick()
        {
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.RefreshArenaInfoReq, null);
        }

        private void CallBackRefreshArenaInfo(JToken _Token)
        {
            info = _Token.ToObject<JsonArenaInfoModel>();
            // A response can arrive while the panel is hidden. info is still updated in that case,
            // so the next Enter draws the new data.
            if (gameObject != null && gameObject.activeInHierarchy)
            {
                UpdatePanel();
            }
        }
    }
}
