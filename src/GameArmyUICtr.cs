/*
 * Shows the army screen: a left column of team buttons and a right panel with the selected team.
 * Init registers the SetTeamRes handler and End removes it. A team button click redraws every team
 * label and loads that team into the right panel. A slot change from the right panel reaches
 * DelHeroChange, which checks the team, rebuilds the full team list with filled teams packed to
 * the front, sends SetTeamReq and shows a waiting overlay. The response hides the overlay, stores
 * the teams and redraws the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
    public class GameArmyUICtr:QUIPanel
    {
        private ArmyBtnUICtr[] btnInfo;
        private GameArmyRightUICtr rightUICtr;
        /// <summary>
        /// Kept between openings, so Enter reopens the team that was last viewed.
        /// </summary>
        private int curIndex;
        private Text texName1;
        private Text texName2;
        private Text texName3;
        private Text texName4;

        public override void Init()
        {
            base.Init();
            InitSomeInfo();
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.SetTeamRes, SetTeamResCallBacxk);
        }

        protected override void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.SetTeamRes, SetTeamResCallBacxk);
            rightUICtr.End();
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            UpdatePanel();
        }

        public override void UpdatePanel()
        {
            BtnHeadClick(curIndex);
        }

        private void InitSomeInfo()
        {
            InitBtnHaveSound("BtnClose", CloseSelf);
            Transform _Trans = GetGo("Left").transform;
            // Each button's index comes from its order among the children of Left.
            btnInfo = _Trans.GetComponentsInChildren<ArmyBtnUICtr>();
            for(int i = 0; i < btnInfo.Length; i++)
            {
                btnInfo[i].Init(i, BtnHeadClick);
            }

            rightUICtr = this.GetGo<GameArmyRightUICtr>("Right");
            rightUICtr.Init();
            rightUICtr.SetHeroChange(DelHeroChange);

            texName1 = GetTex("texName1");
            texName2 = GetTex("texName2");
            texName3 = GetTex("texName3");
            texName4 = GetTex("texName4");
        }

        private void UpdateHeadInfo()
        {
            // Only the first empty team gets the new-team label, and later empty teams get blank
            // text. For example, teams [filled, empty, empty, empty] get labels faction, new,
            // blank, blank.
            bool _hadNew = false;
            for(int i = 0; i < JsonTeamModel.MaxTeamLength; i++)
            {
                List<int> _List = Singleton<GamePlayerMng>.Instance.GetArmyHeros(i);
                var _Tex = GetArmyText(i);
                // A team counts as filled when its first id, the leader, is nonzero.
                if(_List != null && 0 < _List.Count && _List[0] != 0)
                {
                    var _Hero = Singleton<GamePlayerMng>.Instance.GetHero(_List[0]);
                    btnInfo[i].UpdateInfo(_Hero.GetHeroIcon());
                    _Tex.text = QLangeage.TranHeroFactionToStr(_Hero.GetFaction()) + "队伍"; 
                }
                else
                {
                    btnInfo[i].HideInfo();
                    if(!_hadNew)
                    {
                        _Tex.text = "新队伍";
                        _hadNew = true;
                    }
                    else
                    {
                        _Tex.text = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// Indices outside 0 to 3 return null.
        /// </summary>
        private Text GetArmyText(int _Index)
        {
            Text _Info = null;
            switch(_Index)
            {
                case 0:
                    _Info = texName1;
                    break;
                case 1:
                    _Info = texName2;
                    break;
                case 2:
                    _Info = texName3;
                    break;
                case 3:
                    _Info = texName4;
                    break;
            }
            return _Info;
        }

        private void BtnHeadClick(int _Index)
        {
            UpdateHeadInfo();
            curIndex = _Index;
            List<int> _List = Singleton<GamePlayerMng>.Instance.GetArmyHeros(curIndex);
            List<int> _Other = Singleton<GamePlayerMng>.Instance.GetArmyHeros(curIndex - 1);
            // Moves curIndex down while the preceding team has an empty leader, so later saves
            // target the first team after the last filled one. The right panel is still filled
            // from _List, which was fetched before this adjustment.
            while (0 < _Other.Count && _Other[0]==0)
            {
                curIndex--;
                _Other = Singleton<GamePlayerMng>.Instance.GetArmyHeros(curIndex - 1);
            }
            rightUICtr.UpdateInfo(_List);
        }

        private void DelHeroChange(int _Index, int _Id)
        {
            List<int> _List = rightUICtr.GetHeroIds();
            // Without a leader no other slot may be filled, so a message shows and nothing is
            // sent.
            if(_List[0] == 0 && _Index != 0)
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Army_NoMainHero));
                return;
            }
            _List[_Index] = _Id;
            // Removing the leader clears every slot of the team.
            if(_Index == 0 && _Id == 0)
            {
                for(int i = 0; i < _List.Count; i++)
                {
                    _List[i] = 0;
                }
            }
            //判断武将是否冲突
            eArmyFailType _Fail = armySuit(_List);
            //如果没问题的话就
            if(_Fail == eArmyFailType.Sus)
            {
                List<JsonTeamModel> _Info = Singleton<GamePlayerMng>.Instance.model.Teams;
                // With no stored teams, MaxTeamLength empty team models are built so the request
                // still covers every team.
                if(_Info == null)
                {
                    _Info = new List<JsonTeamModel>();
                    for(int i = 0; i < JsonTeamModel.MaxTeamLength; i++)
                    {
                        _Info.Add(new JsonTeamModel(i));
                    }
                }
                for(int i = 0; i < _Info.Count; i++)
                {
                    // Teams are matched by their Index field, not by position in the list.
                    if(_Info[i].Index == curIndex)
                    {
                        _Info[i].HeroIds = _List;
                    }
                }
                // Teams whose leader id is above 0 move to the front in their current order, and
                // the rest are padded with {0, 0, 0}. For example, teams [A, empty, B, empty]
                // become [A, B, empty, empty], and SetInfo renumbers each one by its new position.
                List<List<int>> _HerosList = new List<List<int>>();
                for(int i = 0; i < _Info.Count; i++)
                {
                    if(_Info[i] != null && _Info[i].HeroIds != null && 0 < _Info[i].HeroIds.Count && 0 < _Info[i].HeroIds[0])
                    {
                        _HerosList.Add(_Info[i].HeroIds);
                    }
                }
                for(int i = _HerosList.Count; i < JsonTeamModel.MaxTeamLength; i++)
                {
                    _HerosList.Add(new List<int>() { 0, 0, 0 });
                }
                for(int i = 0; i < _HerosList.Count; i++)
                {
                    _Info[i].SetInfo(i, _HerosList[i]);
                }
                var _Model = new { Teams = _Info };
                MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.SetTeamReq, _Model);
                // The overlay stays up until the SetTeamRes handler hides it.
                Singleton<QWaitSerUIMng>.Instance.Show();
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.TranArmyFailResToStr(_Fail));
            }
        }

        private void SetTeamResCallBacxk(JToken _Token)
        {
            Singleton<QWaitSerUIMng>.Instance.Hide();
            // The response carries the team list under the "Team" key.
            List<JsonTeamModel> _Info = _Token["Team"].ToObject<List<JsonTeamModel>>();
            Singleton<GamePlayerMng>.Instance.UpdateArmyHero(_Info);
            UpdatePanel();
        }

        /// <summary>
        /// The first id that resolves to a hero is the reference, and ids for which GetHero returns
        /// null are skipped. A later hero that has the reference's id, or whose id appears earlier
        /// in the list, gives SameHero. Otherwise a hero of a different faction than the reference
        /// gives NoSameFaction. Each failure overwrites the earlier one, so the last failing hero
        /// decides. For example, [3, 3, 0] gives SameHero.
        /// </summary>
        private eArmyFailType armySuit(List<int> _Info)
        {
            eArmyFailType _Fail = eArmyFailType.Sus;
            GameHeroModel _Model = null;
            for(int i = 0; i < _Info.Count; i++)
            {
                GameHeroModel _Temp = Singleton<GamePlayerMng>.Instance.GetHero(_Info[i]);
                if(_Temp != null)
                {
                    if(_Model == null)
                    {
                        _Model = _Temp;
                    }
                    else
                    {
                        if(_Model.GetId() == _Temp.GetId() || _Info.IndexOf(_Info[i]) < i)
                        {
                            _Fail = eArmyFailType.SameHero;
                        }
                        else
                        {
                            if(!_Model.SameFaction(_Temp))
                            {
                                _Fail = eArmyFailType.NoSameFaction;
                            }
                        }
                    }
                }
            }
            return _Fail;
        }
        #region 静态方法
        /// <summary>
        /// Opens the army screen as a normal popup.
        /// </summary>
        public static void ShowGameArmyUI()
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.GameUIPrefab, QUIName_Game.GameArmyUICtr.ToString());
        }
        #endregion
    }
}
