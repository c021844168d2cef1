/*
 * The achievement panel. It has type tabs on the left, a pool of achievements on the right, and up
 * to eight point-reward slots at the bottom. Init subscribes to two network responses and End
 * removes them. Enter requests the achievement data, and its response fills the player manager and
 * calls UpdateInfo. Clicking an affordable reward slot stores that slot and sends a claim request.
 * The claim response uses the stored slot to mark the reward as taken before refreshing.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace JiangHu
{
    public class AchieveUICtr : QUIPanel
    {
        private Button btnHero;
        private Button btnCard;
        private Button btnDreamland;
        private Button btnWeapon;
        private Button btnTongJi;

        private Text texNowPoint;
        private RectTransform traBottomParent;
        private AchieveRightUICtr rightUICtr;
        private List<AchieveGetItemUICtr> listGets;
        /// <summary>
        /// The slot that was last clicked. CallBackGetReward reads its template id, so it must be
        /// set before the claim response arrives.
        /// </summary>
        private AchieveGetItemUICtr item;

        private eAchieveType curType;
        private Button preBtn;
        public override void Init()
        {
            base.Init();
            listGets = new List<AchieveGetItemUICtr>();
            InitSomeInfo();
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.FetchAchieveAwardRes, CallBackGetReward);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetAchieveRes, CallBackGetAchieve);

        }

        protected override void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.FetchAchieveAwardRes, CallBackGetReward);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GetAchieveRes, CallBackGetAchieve);
        }


        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetAchieveReq, null);
        }

        private void UpdateInfo()
        {
            var _Now = Singleton<GamePlayerMng>.Instance.model.AchievePoint;
            texNowPoint.text = _Now.ToString();
            var _List = Singleton<GamePlayerMng>.Instance.GetAchieveInfo();
            // Caps the bottom row at eight slots. For example, with 5 rewards, slots 0–4 are shown
            // and InsBottomCount hides slots 5–7.
            var _Count = Math.Min(_List.Count, 8);
            InsBottomCount(_Count);
            for (int i = 0; i < _Count; i++)
            {
                listGets[i].ShowInfo(_Now, _List[i]);
            }
        }

        /// <summary>
        /// Grows listGets by instantiating "achieveGetItem" prefabs, or hides the surplus slots.
        /// Hidden slots are reused and reappear through ShowInfo. The layout is rebuilt at once so
        /// the grid positions match the new count.
        /// </summary>
        private void InsBottomCount( int _Count)
        {
            var _ListCount = listGets.Count;
            if (_ListCount < _Count)
            {
                var _Json = QLoad.LoadGo(eABType.GamePrefab, "achieveGetItem");
                for (int i = _ListCount; i < _Count; i++)
                {
                    var _Obj = GameObject.Instantiate(_Json, traBottomParent);
                    var _Ins = _Obj.GetComponent<AchieveGetItemUICtr>();
                    _Ins.Init(BtnGetAchieve);
                    listGets.Add(_Ins);
                }
            }
            else if(_Count<_ListCount)
            {
                for (int i = _Count; i < _ListCount; i++)
                {
                    listGets[i].HideInfo();
                }
            }
            QExtend.ForceRebuildLayoutImmediate(traBottomParent);
        }

        private void BtnGetAchieve(AchieveGetItemUICtr _Info)
        {
            item = _Info;
            var _Json = new { Id = _Info.tpl.id };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.FetchAchieveAwardReq, _Json);
        }

        private void InitSomeInfo()
        {
            texNowPoint = GetTex("TexNowPoint");
            rightUICtr = GetGo<AchieveRightUICtr>("right");
            rightUICtr.Init();
            traBottomParent = GetTra("gridParent") as RectTransform;
            InitBtnHaveSound("btnClose", CloseSelf);
            btnHero = InitBtnHaveSound("btnHero", BtnHeroClick);
            btnCard = InitBtnHaveSound("btnCard", BtnCardClick);
            btnDreamland = InitBtnHaveSound("btnDreamland", BtnDreamlndClick);
            btnWeapon = InitBtnHaveSound("btnWeapon", BtnWeaponClick);
            btnTongJi = InitBtnHaveSound("btnTongJi", BtnTongJiClick);
            // Selects the hero tab as the initial view.
            BtnHeroClick();

            // Creates eight slots up front, so UpdateInfo normally only hides or reuses them.
            InsBottomCount(8);
        }

        /// <summary>
        /// The old button gets the normal sprite only when a different button is clicked. The right
        /// side is refreshed only when the type changes, so clicking the active tab again does
        /// nothing.
        /// </summary>
        private void ShowItemInfo(Button _Btn,eAchieveType _Type)
        {            
            if (preBtn != null && preBtn != _Btn)
            {               
                preBtn.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "smallLeftBtnNormal");
                preBtn.image.SetNativeSize();
            }
            if (_Type != curType)
            {
                _Btn.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "smallLeftBtnPress");
                _Btn.image.SetNativeSize();
                preBtn = _Btn;
                curType = _Type;
                var list = Singleton<GamePlayerMng>.Instance.GetAchievements(_Type);
                rightUICtr.UpdateInfo(_Type, list);
            }
        }

        private void BtnHeroClick()
        {
            ShowItemInfo(btnHero, eAchieveType.Hero);
        }

        private void BtnCardClick()
        {
            ShowItemInfo(btnCard, eAchieveType.Card);
        }

        private void BtnDreamlndClick()
        {
            ShowItemInfo(btnDreamland, eAchieveType.Dreamland);
        }

        private void BtnWeaponClick()
        {
            ShowItemInfo(btnWeapon, eAchieveType.Weapon);
        }

        private void BtnTongJiClick()
        {
            ShowItemInfo(btnTongJi, eAchieveType.TongJi);
        }

        private void CallBackGetAchieve(JToken _Token)
        {
            // The response is ignored while the panel is inactive.
            if (gameObject != null && gameObject.activeSelf)
            {
                var info = _Token.ToObject<AchieveInfo>();
                Singleton<GamePlayerMng>.Instance.UpdtaeAchieveInfo(info);
                UpdateInfo();
            }
        }

        private void CallBackGetReward(JToken _Token)
        {
            // A Result of 1 means the claim succeeded, and any other value shows the localized
            // failure message.
            var result = (int)_Token["Result"] == 1;
            if (result)
            {
                Singleton<GamePlayerMng>.Instance.SetAchieveState(item.tpl.id);
                UpdateInfo();
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_Error_GeFail));
            }
        }
    }
}
