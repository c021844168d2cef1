/*
 * Shows a gundam's two hero lists in looping scroll views, a horizontal one for Hero1 and a
 * vertical one for Hero2. Cells report hero changes through SetGundamHeroReq. Show copies each
 * list from the cached gundam and refills its view. A set-hero reply with Result 1 updates the
 * cache and calls Show again, so both lists redraw.
 */
using Newtonsoft.Json.Linq;
using UnityEngine.UI;

namespace JiangHu
{
    public class GundamHeroUICtr : GundamRightCommon
    {
        /// <summary>
        /// Minimum cell counts: a view shows at least 6 or 24 cells, or the list length when that
        /// is larger.
        /// </summary>
        private int hero1Count = 6;
        private int hero2Count = 24;
        private string prefabName = "RobotHeroItem";

        LoopHorizontalScrollRect loop1;
        LoopVerticalScrollRect loop2;

        int gundamId;

        public override void Init()
        {
            base.Init();
            loop1 = GetGo< LoopHorizontalScrollRect >("VerticalScroll_Grid1");
            loop2 = GetGo< LoopVerticalScrollRect >("VerticalScroll_Grid2");
            loop1.prefabSource.SetInfo(eABType.RobotPrefab, prefabName, 5);
            loop2.prefabSource.SetInfo(eABType.RobotPrefab, prefabName, 5);

            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.SetGundamHeroRes, SetGundamHeroRes);
        }
        public override void End()
        {
            base.End();

            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.SetGundamHeroRes, SetGundamHeroRes);
        }

        public override void Show(int _Id)
        {
            base.Show(_Id);

            gundamId = _Id;
            UpdateHero1(_Id);
            UpdateHero2(_Id);
        }

        public override void UpdatePanel()
        {
            base.UpdatePanel();
        }



        private void UpdateHero1(int _Id)
        {
            var model = new System.Collections.Generic.List<int>(Singleton<GamePlayerMng>.Instance.GetGundamById(_Id).Hero1);
            // Index of the first 0 entry, or -1 if there is none; it goes to the cells with list
            // id 1 and the request callback.
            int index = model.IndexOf(0);
            // E.g. 4 heroes give 6 cells, and 8 heroes give 8.
            loop1.totalCount = System.Math.Max(hero1Count, model.Count);
            loop1.ScrollCellInitSendMessage(model,index,1, new System.Action<int, int, int>(SetGundamHeroReq));
            loop1.RefillCells();
        }

        private void UpdateHero2(int _Id)
        {
            var model = new System.Collections.Generic.List<int>(Singleton<GamePlayerMng>.Instance.GetGundamById(_Id).Hero2);
            int index = model.IndexOf(0);
            loop2.totalCount = System.Math.Max(hero2Count, model.Count);
            loop2.ScrollCellInitSendMessage(model, index,2, new System.Action<int, int, int>(SetGundamHeroReq));
            loop2.RefillCells();
        }

        /// <summary>
        /// Sends the gundam id with the list id the view passed (1 or 2), the hero type and the
        /// hero id.
        /// </summary>
        private void SetGundamHeroReq(int _Type, int _HeroType, int _HeroId)
        {
            RequestParams<int, int, int, int> model = new RequestParams<int, int, int, int>(gundamId, _Type,_HeroType, _HeroId);
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.SetGundamHeroReq, model);
        }

        #region 网络
        private void SetGundamHeroRes(JToken _Token)
        {
            // Any Result other than 1 leaves the lists unchanged.
            bool res = (int)_Token["Result"]==1;
            if (res)
            {
                JsonGundamModel model = _Token["Gundam"].ToObject<JsonGundamModel>();
                Singleton<GamePlayerMng>.Instance.UpdateGundam(model);
                Show(model.Id);

            }
        }
        #endregion


    }
}
