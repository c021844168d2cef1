/*
 * Panel that switches between the meridian view and the crafting view for one hero meridian, and
 * sends the request that opens the meridian. Enter takes hero id, type and index and shows the
 * meridian view. A material click there opens the crafting view for a formula that produces that
 * item, and the crafting view's back button returns to the meridian view. The confirm button sends
 * ActiveMeridianReq, and CallBackOpenMeridian applies the reply.
 */
using System.Collections.Generic;
using UnityEngine;

using Newtonsoft.Json.Linq;

namespace JiangHu {
    public class MeridianOpenUICtr : QUIPanel {

        private int heroId;
        private eHeroMaiType type = eHeroMaiType.None;
        private int index;

        private MeridianMeridianUICtr merialdianUICtr;
        private MeridianFormulaUICtr formulaUICtr;

        public override void Init() {
            base.Init();

            merialdianUICtr = GetGo<MeridianMeridianUICtr>("Meridian");
            formulaUICtr = GetGo<MeridianFormulaUICtr>("Formula");

            merialdianUICtr.Init(RequreOpenMeridian, EnterFormula);
            formulaUICtr.Init(UpdateMeridian);

            InitBtnHaveSound("btnClose", CloseSelf);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.ActiveMeridianRes, CallBackOpenMeridian);
        }

        protected override void End() {
            formulaUICtr.End();
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.ActiveMeridianRes, CallBackOpenMeridian);
        }

        public override void Enter(params object[] _Arg) {
            base.Enter(_Arg);

            // With no arguments, the previous hero, type and index stay; otherwise all three must
            // be given in this order.
            if (0 < _Arg.Length) {
                heroId = (int)_Arg[0];
                type = (eHeroMaiType)_Arg[1];
                index = (int)_Arg[2];

                UpdateMeridian();
            }
        }

        /// <summary>
        /// An item with no producing formula leaves the meridian view showing; otherwise the item's
        /// quantity becomes the crafting view's starting count.
        /// </summary>
        private void EnterFormula(JsonItemModel _Id) {
            TplListCtr<TplFormula> formulaALl = MonoSingleton<TplTool>.Instance.GetTplList(eTplType.Formula) as TplListCtr<TplFormula>;
            TplFormula tarFormula = formulaALl.GetCanFormula(_Id.Tid);
            if(tarFormula != null) {
                merialdianUICtr.HideInfo();
                formulaUICtr.UpdateInfo(type, index, tarFormula, _Id.Num);
            }
        }

        private void UpdateMeridian() {
            merialdianUICtr.UpdateInfo(heroId, type, index);
            formulaUICtr.HideInfo();
        }

        private void RequreOpenMeridian() {
            // Combines type and index into one number: Ren keeps its index, Du adds 10, and Lase
            // always sends 20; e.g. Du with index 3 sends 13. Other types send 0.
            int index = 0;
            switch (type) {
                case eHeroMaiType.Ren: { index = this.index; break; }
                case eHeroMaiType.Du: { index = this.index + 10; break; }
                case eHeroMaiType.Lase: { index = 20; break; }
            }
            var heroInfo = new { HeroId = heroId, Index = index };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.ActiveMeridianReq, heroInfo);
        }

        private void CallBackOpenMeridian(JToken _Token) {
            bool b = (int)_Token["Result"] == 1;

            // On success, the updated hero replaces the stored one before the panel closes, and
            // HeroMaiOpen is raised with [hero template id, type, index].
            if (b) {
                JsonHeroModel heroModel = _Token["Hero"].ToObject<JsonHeroModel>();
                Singleton<GamePlayerMng>.Instance.UpdateHero(heroModel);

                List<int> arg = new List<int>() { heroModel.Tid, (int)type, index };

                CloseSelf();
                MonoSingleton<QEventSingleton>.Instance.RunEvent(QEventName.HeroMaiOpen, arg);

                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Hero_Mai_Sus));
            }
            else {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Hero_Mai_Fail));
            }
        }
    }
}
