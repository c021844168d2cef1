/*
 * Runs one stele study entry. It shows the card reward, its quality and faction requirements,
 * three hero slots, and buttons that depend on the entry state (1 idle, 2 studying, 3 ready to
 * collect). Slot callbacks route hero picks through SelectHero, which checks the requirements and
 * records accepted ids in listHero. The reward count is then recomputed from listHero. Start,
 * finish, collect and refresh either go to the parent panel or are sent as a network request.
 * While studying, a coroutine counts down to the finish time. Init must run once before ShowInfo.
 */
namespace JiangHu
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class ShiBeiStudyItem : QUIBase
    {
        private GoodUICtr goodUICtr;
        private Text texName;
        /// <summary>
        /// Reward units granted per selected hero; UpdateCardCount multiplies by it.
        /// </summary>
        public static int Power = 5;
        /// <summary>
        /// Upper bound on how many eligible heroes GetOkHeros returns.
        /// </summary>
        public static int MaxStudyCount = 3;
        private Text texTimer;

        private ShiBeiHeroItem[] heros;
        private Button btnFinsh;
        private Button btnGet;
        private GameObject goNoStudy;
        private GameObject goStudying;
        private eThreeQuationType qua;
        private eHeroFaction faction;
        /// <summary>
        /// Selected hero ids; OpHeroId keeps them unique and positive.
        /// </summary>
        private List<int> listHero;
        private ShiBeiStudyUICtr parentUICtr;
        /// <summary>
        /// Entry state from the model: 1 idle and editable, 2 studying, 3 finished and waiting to
        /// be collected.
        /// </summary>
        private int localState;
        private int index;
        private JsonSteleModel steleModel;
        /// <summary>
        /// Running countdown coroutine, kept so a later ShowInfo can stop it before starting
        /// another.
        /// </summary>
        private Coroutine cor;
        private JsonItemModel award;
        
        private Button btnRefresh;
        private int refreshPrice = 10;

        private static Action<GoodUICtr> cel;

        public ShiBeiStudyItem()
        {
        }

        public void Init(ShiBeiStudyUICtr _Parent)
        {
            this.listHero = new List<int>();
            this.parentUICtr = _Parent;

            this.goodUICtr = this.GetGo<GoodUICtr>("GoodUICtr");
            this.goodUICtr.Init(GoodUICtr.NormalShowInfo);

            this.texName = this.GetTex("texCardName");
            this.texTimer = this.GetTex("TexTimer");
            
            Transform fAllHero = this.GetGo("allHero").transform;
            // Slots come from child components in hierarchy order, and the code below addresses
            // them by index 0 to 2.
            this.heros = fAllHero.GetComponentsInChildren<ShiBeiHeroItem>();
            for (int i = 0; i < this.heros.Length; i++)
            {
                this.heros[i].Init(this.SelectHero, this.RemoveHero);
            }

            this.goNoStudy = this.GetGo("noStudy");
            this.goStudying = this.GetGo("Studying");

            this.btnFinsh = this.InitBtnHaveSound("btnFinsh", this.BtnFinshClick);
            this.btnGet = this.InitBtnHaveSound("btnGet", this.BtnGetClick);
            this.btnRefresh = this.InitBtnHaveSound("btnRefresh", this.BtnRefreshClick);
            this.InitBtnHaveSound("btnAuto", this.BtnAutoClick);
            this.InitBtnHaveSound("btnStart", this.BtnStartClick);
        }

        public void ShowInfo(int _Index, JsonSteleModel _Model)
        {
            // The selection is rebuilt from the model each time, so earlier picks are dropped.
            this.listHero.Clear();
            this.index = _Index;
            this.steleModel = _Model;

            this.localState = _Model.GetSteleState();
            this.gameObject.SetActive(true);
            this.UpdateState(this.localState);
        
            this.award = _Model.Award;
            this.goodUICtr.ShowInfo(this.award, -1);
            
            if (this.cor != null)
            {
                this.StopCoroutine(this.cor);
            }
            if (this.IsStuding())
            {
                // The countdown only runs in state 2; in other states any previous coroutine is
                // just stopped.
                this.cor = this.StartCoroutine(this.IeAnim(_Model.FinishTime));
            }

            // The award item id is offset from the card template id by CardItemAdd, so subtracting
            // it gives the card to look up.
            var fCardTid = this.award.Tid - TplCard.CardItemAdd;
            TplCard fTpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo, fCardTid) as TplCard;
            this.qua = fTpl.quality;
            this.faction = QTool.TranFaction(fTpl.faction);
            string fStr = QLangeage.GetStr(QLangeage.ShiBei_Study);
            // An unseen card shows a placeholder instead of its name.
            if (MonoSingleton<QGuideManager>.Instance.IsSeeCard(fCardTid))
            {
                fStr += fTpl.GetName();
            }
            else
            {
                fStr += TplCard.CardNoSee;
            }
            fStr += "(" + QLangeage.GetStr(QLangeage.Common_Need) + GetQuaInfo(this.qua) + GetFacInfo(this.faction)+")";

            this.texName.text = fStr;
            //heros
            int fCValue = 0;
            // Owned heroes fill slots at the same index as in the model list and are added to the
            // selection.
            for (int i = 0; i < _Model.HeroList.Count; i++)
            {
                int fHeroId = _Model.HeroList[i];
                if (Singleton<GamePlayerMng>.Instance.HaveHero(fHeroId))
                {
                    this.heros[i].ShowInfo(fHeroId);
                    this.heros[i].SetSteleState(this.localState);
                    this.OpHeroId(fHeroId, false);
                    fCValue++;
                }
            }

            // The remaining slots, from the number of owned heroes up to the third, get the state
            // and are cleared.
            for (int i = fCValue; i < 3; i++)
            {
                this.heros[i].SetSteleState(this.localState);
                this.heros[i].HideInfo();
            }
           

            this.btnRefresh.gameObject.SetActive(!this.IsStuding());

            // Studying and finished entries also count every listed hero; OpHeroId ignores
            // duplicates and ids of 0 or below.
            if (this.localState == 2 || this.localState == 3)
            {
                this.OpHeroRange(_Model.HeroList, false);
            }
            // Run last so the reward count reflects the rebuilt selection.
            this.UpdateCardCount();
        }

        public void HideInfo()
        {
            this.gameObject.SetActive(false);
            this.listHero.Clear();
        }

        private void OpHeroId(int _Id, bool _Remove)
        {
            if (_Remove)
            {
                if (this.listHero.Contains(_Id))
                {
                    this.listHero.Remove(_Id);
                }
            }
            else
            {
                if (!this.listHero.Contains(_Id) && 0 < _Id)
                {
                    this.listHero.Add(_Id);
                }
            }
        }

        private void OpHeroRange(List<int> _Ids, bool _Remove)
        {
            for (int i = 0; i < _Ids.Count; i++)
            {
                this.OpHeroId(_Ids[i], _Remove);
            }
        }

        /// <summary>
        /// Checks run in order: the hero is not studying on another stele, is not already selected
        /// here, meets the required quality (compared as enum integers, so equal or higher passes),
        /// and belongs to the faction. Only when all pass does it fill the slot and return true;
        /// otherwise it shows a message for the first failed check and returns false.
        /// </summary>
        private bool SelectHero(ShiBeiHeroItem _Item, int _HeroId)
        {
            bool fReBool = false;
            TplHero fTpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, _HeroId) as TplHero;
            if (!ShiBeiStudyUICtr.Studying(_HeroId))
            {
                if (!this.listHero.Contains(_HeroId))
                {
                    int fQua = (int)fTpl.GetQuality();
                    if ((int)this.qua <= fQua)
                    {
                        if (fTpl.BelongtoFac(faction))
                        {
                            fReBool = true;
                            this.UpdateInfo(_Item, _HeroId);
                        }
                        else
                        {
                            
                            string fMessage = QLangeage.GetStr(QLangeage.Common_Need) + GetFacInfo(this.faction) + QLangeage.GetStr(QLangeage.ShiBei_Fac) + QLangeage.GetStr(QLangeage.ShiBei_Hero);
                            MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(fMessage);
                        }
                    }
                    else
                    {
                        string fMessage = QLangeage.GetStr(QLangeage.Common_Need) + GetQuaInfo(this.qua) + QLangeage.GetStr(QLangeage.ShiBei_Qua) + QLangeage.GetStr(QLangeage.ShiBei_Hero); ;
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(fMessage);
                    }
                }
                else
                {

                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.ShiBei_Error_HeroSame));
                }
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(fTpl.GetName()+ QLangeage.GetStr(QLangeage.ShiBei_Error_Studying));
            }
            return fReBool;
        }

        /// <summary>
        /// Called when a slot releases a hero; the reward count shrinks with the selection.
        /// </summary>
        private void RemoveHero(int _Id)
        {
            this.OpHeroId(_Id, true);
            UpdateCardCount();
        }

        private bool IsStuding()
        {
            return this.localState == 2;
        }


        private void UpdateInfo(ShiBeiHeroItem _Item, int _Id)
        {
            _Item.ShowInfo(_Id);
            this.OpHeroId(_Id, false);

            this.UpdateCardCount();
        }

        /// <summary>
        /// A quality other than the three listed yields an empty label and an empty color.
        /// </summary>
        private string GetQuaInfo(eThreeQuationType _Type)
        {
            string fColor = string.Empty;
            string fStr = string.Empty;
            switch (_Type)
            {
                case eThreeQuationType.Blue:
                    fColor = "#55D1F2FF";
                    fStr = QLangeage.GetStr(QLangeage.Common_Qua_Blue);
                    break;

                case eThreeQuationType.Purple:
                    fColor = "#E029FDFF";
                    fStr = QLangeage.GetStr(QLangeage.Common_Qua_Purple);
                    break;

                case eThreeQuationType.Orange:
                    fStr = QLangeage.GetStr(QLangeage.Common_Qua_Orange);
                    fColor = "#E28F00FF";
                    break;
            }
            fStr=QTool.ChangeStrColor(fStr,fColor);
            return fStr;
        }

        private string GetFacInfo(eHeroFaction _Fac)
        {
            return QTool.ChangeStrColor(QLangeage.TranHeroFactionToStr(_Fac), "#55D1F2FF");
        }

        /// <summary>
        /// Fills slots 0, 1, 2 in order with the eligible heroes and stops at the first rejection.
        /// Slots past the number of eligible heroes are then cleared. Does nothing when no hero
        /// qualifies.
        /// </summary>
        private void BtnAutoClick()
        {
            List<int> fOkHeros = this.GetOkHeros();
            if (0 < fOkHeros.Count)
            {
                bool fResult=false;
                for (int i=0;i<fOkHeros.Count;i++)
                {
                     fResult = this.SelectHero(this.heros[i], fOkHeros[i]);
                     if (!fResult)
                        {
                        break;
                        }
                }
                for (int i = fOkHeros.Count; i < this.heros.Length; i++)
                {
                    this.heros[i].HideInfo();
                }
            }
        }

        /// <summary>
        /// Takes the player's heroes that GetHeros returns for this faction and quality, removes
        /// those studying elsewhere, then keeps the first min(MaxStudyCount, remaining) in
        /// dictionary order. For example, 5 candidates with 1 studying gives 4 remaining, and 3 of
        /// them are returned.
        /// </summary>
        private List<int> GetOkHeros()
        {
            List<int> fListOkHero = new List<int>();
            Dictionary<int, GameHeroModel> fListAll = Singleton<GamePlayerMng>.Instance.GetHeros(this.faction, this.qua);
            var fHS = ShiBeiStudyUICtr.GetStudyingHero();
            for (int i = 0; i < fHS.Count; i++)
            {
                if (fListAll.ContainsKey(fHS[i]))
                {
                    fListAll.Remove(fHS[i]);
                }
            }
            if (0 < fListAll.Count)
            {
                int fCValue = ShiBeiStudyItem.MaxStudyCount < fListAll.Count ? ShiBeiStudyItem.MaxStudyCount : fListAll.Count;
                int fIndex = 0;
                foreach (var temp in fListAll)
                {
                    fListOkHero.Add(temp.Key);
                    fIndex++;

                    if (fCValue <= fIndex)
                    {
                        break;
                    }
                }
            }
            return fListOkHero;
        }

        private void BtnStartClick()
        {
            // Starting needs at least one hero and as many as could be auto-picked. For example,
            // if 2 heroes qualify, both must be selected; if 5 qualify, 3 are needed.
            int fNeedHero = this.GetOkHeros().Count;
            int fNowHero = this.listHero.Count;
            if (fNeedHero <= fNowHero && 0 < fNowHero)
            {
                this.parentUICtr.StartStudying(this.index, this.listHero);
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.ShiBei_SelectHero));
            }
        }

        /// <summary>
        /// Asks for confirmation showing the current price; only the confirm path asks the parent
        /// to finish early.
        /// </summary>
        private void BtnFinshClick()
        {
            string fMessage = QLangeage.GetStr(QLangeage.Common_SureUse) + this.GetQuickFinshPrice() + QLangeage.GetStr(QLangeage.Common_Diammon) + QLangeage.GetStr(QLangeage.ShiBei_QuickFinsh);
            CommonSureUICtr.ShowInfo(fMessage, QLangeage.GetStr(QLangeage.Common_Yes), () =>
            {
                this.parentUICtr.FinshTask(this.index, true);
            }, true, QLangeage.GetStr(QLangeage.Common_No), null, true);
        }

        /// <summary>
        /// Remaining seconds over the full study time, times the unit price and the reward count,
        /// floored. For example, 1800 of 3600 seconds left, price 4 and count 10 gives 0.5 × 40 =
        /// 20.
        /// </summary>
        private int GetQuickFinshPrice()
        {
            var fTimeSpan = QTool.TranTime(this.steleModel.FinishTime) - (QApp.GetNowTime(false));
            int fReValue = QTool.FloatFloor((float)fTimeSpan.TotalSeconds / this.steleModel.SteleTime * this.steleModel.Award.Tpl.price * this.steleModel.Award.Num);
            return fReValue;
        }

        private void BtnGetClick()
        {
            this.parentUICtr.FinshTask(this.index, false);
        }

        private void BtnRefreshClick()
        {
            string fMessage = QLangeage.GetStr(QLangeage.Common_SureUse) + this.refreshPrice + QLangeage.GetStr(QLangeage.Common_Diammon) + QLangeage.GetStr(QLangeage.ShiBei_SureUse);
            CommonSureUICtr.ShowInfo(fMessage, QLangeage.GetStr(QLangeage.Common_Yes), () =>
            {
                // The state is checked when the dialog is confirmed, so only an idle entry sends
                // the refresh request.
                if (this.localState == 1)
                {
                    var request = new { Index = this.index };
                    MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.RefreshSteleReq, request);
                }
                else
                {
                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.ShiBei_RefeshFail));
                }
            }, true, QLangeage.GetStr(QLangeage.Common_No), null, true);
        }

        /// <summary>
        /// Shows the idle view in state 1 and the study view in states 2 and 3, with the finish
        /// button only in 2 and the collect button only in 3.
        /// </summary>
        private void UpdateState(int _State)
        {
            this.goNoStudy.SetActive(_State == 1);
            this.goStudying.SetActive(_State == 2 || _State == 3);

            this.btnFinsh.gameObject.SetActive(_State == 2);
            this.btnGet.gameObject.SetActive(_State == 3);
        }

        /// <summary>
        /// The reward count is recomputed from the selection and redrawn. For example, 2 heroes
        /// with Power 5 gives 10.
        /// </summary>
        private void UpdateCardCount()
        {
            int fCount = this.listHero.Count;
            this.award.Num = fCount * Power;
            goodUICtr.ShowInfo(this.award,-1);
        }
        /// <summary>
        /// Waits one frame, computes the remaining whole seconds once, then lowers that value each
        /// second instead of rereading the clock. Each part is printed as two digits, so 3725
        /// seconds shows 01:02:05. At zero it switches the view to state 3, and the break ends the
        /// outer loop after one pass.
        /// </summary>
        private IEnumerator IeAnim(long _EndTimer)
        {
            yield return 0;

            while (true)
            {
                DateTime fTime = QTool.TranTime(_EndTimer);
                TimeSpan fSpan = (fTime - QApp.GetNowTime(false));
              
                var fValue = (int)fSpan.TotalSeconds;

                while (0 < fValue)
                {
                    int fHour = fValue / 3600;
                    int fMin = (fValue - fHour * 3600) / 60;
                    int fSec = fValue - fHour * 3600 - fMin * 60;

                    this.texTimer.text = fHour / 10 + string.Empty + fHour % 10 + ":"
                        + fMin / 10 + string.Empty + fMin % 10 + ":"
                        + fSec / 10 + string.Empty + fSec % 10;
                    yield return new WaitForSeconds(1);

                    fValue -= 1;
                }
                this.UpdateState(3);
                break;
            }
        }

    }
}
