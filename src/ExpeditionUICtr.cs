/*
 * Builds the expedition panel from the player's cached expedition model and keeps it in step with
 * server replies. Init binds the buttons, the item nodes under allItem and two network callbacks,
 * which End removes again. UpdateInfo splits the nodes into fights and chests, redraws them and
 * shows the refresh button only while resets remain. The nodes call back into ExpeditionBattleReq
 * and GetExpeditionAwardReq, and the award and reset replies write into the cached model before
 * redrawing.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace JiangHu
{
    public class ExpeditionUICtr : QUIPanel
    {
        ExpeditionItem[] imgItems;
        Button btnRefresh, btnShop;
        Vector3 posRefresh = Vector3.zero;
        Vector3 posShop = Vector3.zero;
        public override void Init()
        {
            base.Init();
            InitBtnHaveSound("btnBack", BtnBackClick);
            btnShop = InitBtnHaveSound("btnShop", BtnShopClick);
            btnRefresh = InitBtnHaveSound("btnRefresh", BtnRefreshClick);
            // Both start positions are saved so that UpdataPos can later move the shop button into
            // the refresh button's slot and back.
            posRefresh = btnRefresh.transform.localPosition;
            posShop = btnShop.transform.localPosition;

            Transform tra = GetTra("allItem");
            imgItems = tra.GetComponentsInChildren<ExpeditionItem>();

            for (int i = 0; i < imgItems.Length; i++)
            {
                imgItems[i].Init(this);
            }
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.ResetExpeditionRes, ResetExpeditionRes);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetExpeditionAwardRes, GetExpeditionAwardRes);
        }
        protected override void End()
        {
            base.End();
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.ResetExpeditionRes, ResetExpeditionRes);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GetExpeditionAwardRes, GetExpeditionAwardRes);
        }
        public override void UpdatePanel()
        {
            base.UpdatePanel();
            UpdateInfo(Singleton<GamePlayerMng>.Instance.model.Expedition);
        }

        public void UpdateInfo(JsonExpeditionModel _Model)
        {
            int cur = _Model.GetFightingIndex();
            var fightingitems = GetFightingItems();
            // Fight nodes are addressed by enemy index, so the model's Enemy count must not exceed
            // the twelve nodes that GetFightingItems returns.
            for (int i = 0; i < _Model.Enemy.Count; i++)
            {
                fightingitems[i].ShowFightingInfo(i, cur, _Model.Enemy[i]);
            }
            var rewards = GetReward();
            for (int i = 0; i < rewards.Count; i++)
            {
                // Each of the four chests reads the AwardFetch entry at its own position, so that
                // list needs at least four entries.
                rewards[i].ShowRewardInfo(i, _Model.AwardFetch[i]);
            }
            btnRefresh.gameObject.SetActive(0 < _Model.ResetNum);
            UpdataPos();
        }

        //发送挑战
        public void ExpeditionBattleReq(int _Index)
        {
            MonoSingleton<RobotBattlingMng>.Instance.SetSysData(eRobotSys.Expedition);
            var im = new { Index = _Index };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.ExpeditionBattleReq, im);
        }
        //发送领奖
        public void GetExpeditionAwardReq(int _Index)
        {
            var im = new { Index = _Index };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetExpeditionAwardReq, im);
        }
        private void GetExpeditionAwardRes(JToken _Token)
        {
            List<int> awardFetch = _Token["AwardFetch"].ToObject<List<int>>();
            var ex = Singleton<GamePlayerMng>.Instance.model.Expedition;
            // Only the award list is replaced; the rest of the cached model, including the
            // enemies, stays as it was.
            ex.AwardFetch = awardFetch;
            UpdateInfo(ex);
        }
        private void ResetExpeditionRes(JToken _Token)
        {
            JsonExpeditionModel ex = _Token["Expedition"].ToObject<JsonExpeditionModel>();
            Singleton<GamePlayerMng>.Instance.model.Expedition = ex;
            UpdateInfo(ex);
        }
        List<ExpeditionItem> GetFightingItems()
        {
            List<ExpeditionItem> list = new List<ExpeditionItem>();
            int index = 0;
            // Children come in groups of four, three fights followed by a chest: i=0 takes 0,1,2,
            // then index jumps to 4 for 4,5,6, then 8,9,10 and 12,13,14. This gives twelve fights,
            // the last of which, imgItems[14], is the boss node.
            for (int i = 0; i < 4; i++)
            {
                for (int j = index; j < index + 3; j++)
                {
                    list.Add(imgItems[j]);
                }
                index += 4;
            }
            return list;
        }
        List<ExpeditionItem> GetReward()
        {
            // These are the slots that GetFightingItems skips, the fourth child of each group.
            List<ExpeditionItem> list = new List<ExpeditionItem>() { imgItems[3],

                imgItems[7], imgItems[11] ,imgItems[15]};
            return list;
        }
        void BtnBackClick()
        {
            MonoSingleton<RobotMng>.Instance.OpenSys(eRobotSys.None);
        }
        void BtnRefreshClick()
        {
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.ResetExpeditionReq, null);
        }
        void BtnShopClick()
        {
            RobotShopUICtr.Show();
        }
        void UpdataPos()
        {
            // With refresh visible, the shop keeps its own place; when refresh is hidden, the shop
            // takes the refresh button's saved position.
            bool btnischild= btnRefresh.gameObject.activeInHierarchy;
            Vector3 pos = btnischild ? posShop : posRefresh;
            btnShop.transform.localPosition = pos;
        }
    }
}
