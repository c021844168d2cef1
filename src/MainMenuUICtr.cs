/*
 * Drives the main menu panel. Init finds the child widgets and wires the buttons. It then
 * initializes the left and right sub-panels and subscribes to the achievement and VIP network
 * responses, and End removes those subscriptions. Each Enter rebuilds the view from cached player
 * data through UpdatePanel, then asks the server for fresh data, and the replies refresh the
 * red-dot markers. The change button swaps which sub-panel is visible, with preState remembering
 * the current side. The action-point countdown runs in one coroutine kept in cor.
 */
using DG.Tweening;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
	public class MainMenuUICtr : QUIPanel
	{
		GameObject goCommon;
		GameObject goUser;

		Text texVip;
		Text texName;
		Text texAp;
		Text texApTime;
		Text texDammon;

		Button btnHead;
		Button btnChange;

		Button btnAddDimmaon;


		MainMenuLeftUICtr left;
		MainMenuRightUICtr right;

		Image imgFade;
		Image imgAchievePoint;
		Image imgEamilPoint;
		Image imgVipPoint;
		Image imgHeroPoint;
		Image imgChangePoint;


		Image imgBgInfo;

		Sprite sprJiangHu;
		Sprite sprShiJing;

		/// <summary>
		/// True after ShowJianghu(true), when the left panel is hidden and the right one shown.
		/// UpdateChangeState reads it to pick which sub-panel feeds the change-button dot.
		/// </summary>
		bool preState;

		/// <summary>
		/// The running IeAp countdown, or null. DelUpdateAp stops it before starting another, so
		/// only one coroutine writes texApTime.
		/// </summary>
		Coroutine cor;


		public override void Init()
		{
			goCommon = GetGo("common");
			goUser = GetGo("userInfo");

			InitBtnHaveSound("btnBag", BtnBagClick);
			InitBtnHaveSound("btnHero", BtnHeroClick);
			InitBtnHaveSound("btnArmy", BtnArmyClick);
			InitBtnHaveSound("btnEmail", BtnEmailClick);
			InitBtnHaveSound("btnAchieve", BtnAchieveClick);
			InitBtnHaveSound("btnVip", BtnVipClick);

			// Kept so that Enter can show this button only in the Dev game type.
			btnAddDimmaon = InitBtnHaveSound("btnAddDammon", BtnTopupClick);


			texVip = GetTex("texVip");
			texName = GetTex("TexName");
			texAp = GetTex("TexPower");
			texApTime = GetTex("TexPowerTimer");
			texDammon = GetTex("TexDammon");


			btnHead = InitBtnHaveSound("imgHead", BtnSettingClick);
			btnChange = InitBtnHaveSound("btnChange", BtnChangeClick);


			imgFade = GetImg("imgFade");
			imgAchievePoint = GetImg("imgAchievePoint");
			imgEamilPoint = GetImg("imgEmailPoint");
			imgVipPoint = GetImg("imgVipPoint");
			imgHeroPoint = GetImg("imgHeroPoint");
			imgChangePoint = GetImg("imgChangePoint");


			imgBgInfo = GetImg("bgInfo");
			imgBgInfo.transform.localScale = QApp.GetSuitScale();

			sprJiangHu = QLoad.LoadSprite(eABType.GameSprite, "jianghu");
			sprShiJing = QLoad.LoadSprite(eABType.GameSprite, "shijing");

			// Both sub-panels must be initialized before ShowJianghu below, because it calls their
			// ShowDream and ShowOrHide.
			left = this.GetGo<MainMenuLeftUICtr>("left");
			left.Init();
			right = this.GetGo<MainMenuRightUICtr>("right");
			right.Init();

			// 闪烁动效
			imgFade.DOFade(0, 2).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

			// _Now makes the first switch near-instant, using 0.01 s button tweens instead of 0.3
			// s.
			ShowJianghu(true, true);


			// 注册回掉事件
			MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetAchieveRes, CallBackAchieveInfo);
			MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetVipInfoRes, CallBackGetVipInfo);
		}

		/// <summary>
		/// Removes the same two handlers Init added, after ending both sub-panels.
		/// </summary>
		protected override void End()
		{
			base.End();

			left.End();
			right.End();

			MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GetAchieveRes, CallBackAchieveInfo);
			MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GetVipInfoRes, CallBackGetVipInfo);
		}

		public override void UpdatePanel()
		{
			// Resets the timer text to the full label first. DelUpdateAp overwrites it only if a
			// recovery countdown is still pending.
			UpdateApTimerMax();


			var gamePlayer = Singleton<GamePlayerMng>.Instance;
			var model = gamePlayer.model;

			texName.text = gamePlayer.GetName();
			DelUpdateAp(model.Ap);

			DelUpdateDiammon(model.Diamond);

			btnHead.image.sprite = gamePlayer.GetHeadIcon();
			btnHead.image.SetNativeSize();

			TplVip tplVip = Singleton<GamePlayerMng>.Instance.GetCurVip();
			
			texVip.text = tplVip.name;


			// Hides the common block while the right panel reports guide step 2 in progress.
			if (false == right.IsGuideing(2))
			{
				goCommon.SetActive(true);
			}
			else
			{
				goCommon.SetActive(false);
			}

			left.UpdatePanel();

			right.UpdatePanel();


			// The player info block appears only once the Tutorial guide is finished.
			bool _ShowPlayerInfo = MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial);
			goUser.SetActive(_ShowPlayerInfo);


			UpdateAchieveState();
			UpdateDreamlandEventState();
			UpdateEmailState();
			UpdateVipState();
			UpdateHeroState();
			UpdateChangeState();
		}

		private void UpdateApTimerMax()
		{
			texApTime.font = QLoad.LoadFont(false);
			texApTime.text = "体力已满";
		}

		public override void Enter(params object[] _Arg)
		{
			base.Enter(_Arg);

			// 每次进入面板检测界面信息
			UpdatePanel();
			// Task and stele replies have no handler in this class. Achievement and VIP replies
			// reach the callbacks registered in Init.
			MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetAchieveReq);
			MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetVipInfoReq);
			MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetTaskReq);
			MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetSteleReq);

			btnAddDimmaon.gameObject.SetActive(QApp.GetGameType() == eGameType.Dev);
		}

		//---按钮事件---
		private void BtnBagClick()
		{
			OpenPanel(QUIName_Game.GamePageUICtr);
		}

		private void BtnHeroClick()
		{
			Dictionary<int, GameHeroModel> tpls = TplHero.GetTpls();
			AllHeroUICtr.ShowInfoOne(tpls, _Model =>
			{
				GameHeroInfoUICtr.ShowHero(_Model, true);
			}, true, true, false);
		}

		private void BtnArmyClick()
		{
			GameArmyUICtr.ShowGameArmyUI();
		}

		private void BtnEmailClick()
		{
			OpenPanel(QUIName_Game.EmailUICtr);
		}

		private void BtnAchieveClick()
		{
			OpenPanel(QUIName_Game.AchieveUICtr);
		}

		private void BtnTopupClick()
		{
			OpenPanel(QUIName_Game.TopupUICtr);
		}

		private void BtnVipClick()
		{
			OpenPanel(QUIName_Game.GameVipUICtr);
		}

		private void BtnSettingClick()
		{
			OpenPanel(QUIName_Game.SettingUICtr);
		}

		private void OpenPanel(QUIName_Game _Type)
		{
			MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.GamePrefab, _Type.ToString());
		}


		private void BtnChangeClick()
		{
			ShowJianghu(!preState);
		}

		/// <summary>
		/// Hides the visible side with ShowDream(false) and reveals the other side in its
		/// completion callback. The button then slides to x 105, swaps its sprite, and slides back
		/// to x -63. The dot and the fade image stay disabled until the return slide completes.
		/// </summary>
		private void ShowJianghu(bool _Value, bool _Now = false)
		{
			preState = _Value;
			UpdateChangeState();

			if (_Value)
			{
				left.ShowDream(false, _Now, () =>
				{
					left.ShowOrHide(false);
					right.ShowOrHide(true);
					right.ShowDream(true, _Now);
				});
			}
			else
			{
				right.ShowDream(false, _Now, () =>
				{
					right.ShowOrHide(false);
					left.ShowOrHide(true);
					left.ShowDream(true, _Now);
				});
			}

			imgChangePoint.enabled = false;
			imgFade.enabled = false;

			// With _Value true the button starts as sprJiangHu and ends as sprShiJing; with false
			// the order is reversed.
			Sprite sprBef = _Value ? sprJiangHu : sprShiJing;
			Sprite sprTar = _Value ? sprShiJing : sprJiangHu;
			float normal = -63f;
			float tar = 105f;
			float normalTimer = _Now ? 0.01f : 0.3f;

			btnChange.image.sprite = sprBef;
			btnChange.image.rectTransform
				.DOAnchorPosX(tar, normalTimer, false)
				.SetEase(Ease.Linear)
				.OnComplete(delegate ()
				{
					btnChange.image.sprite = sprTar;
					btnChange.image.rectTransform
						.DOAnchorPosX(normal, normalTimer, false)
						.SetEase(Ease.Linear)
						.OnComplete(delegate ()
						{
							imgChangePoint.enabled = true;
							imgFade.enabled = true;
						});
				});
		}

		private void DelUpdateDiammon(object _Diammon)
		{
			texDammon.text = _Diammon.ToString();
		}

		/// <summary>
		/// Remaining seconds are RecoveryTime times 60 minus the seconds elapsed since LastTime.
		/// For example, RecoveryTime 5 with 100 s elapsed gives 300 - 100 = 200 s. The countdown
		/// starts only if the object is active, the remainder is positive and GetCanAdd allows it.
		/// Otherwise the full label set by UpdateApTimerMax stays.
		/// </summary>
		private void DelUpdateAp(object _Ap)
		{
			if (cor != null)
			{
				StopCoroutine(cor);
			}

			JsonApModel model = (JsonApModel)_Ap;
			texAp.text = "X" + model.Num;

			DateTime lastTime = QTool.TranTime(model.LastTime);
			TimeSpan timer = QApp.GetNowTime() - lastTime;
			int time = model.RecoveryTime * 60 - (int)timer.TotalSeconds;
			if (gameObject.activeSelf && 0 < time
				&& model.GetCanAdd()
				)
			{
				cor = StartCoroutine(IeAp(time));
			}
		}

		private IEnumerator IeAp(int _Timer)
		{
			// Waits one frame before switching the font and writing the first value.
			yield return 0;
			texApTime.font = QLoad.LoadFont(true);
			while (0 < _Timer)
			{
				int min = _Timer / 60;
				int sec = _Timer % 60;
				// Builds two-digit minutes and seconds; 200 gives min 3 and sec 20, shown as
				// "03:20".
				texApTime.text = "" + min / 10 + (min % 10) + ":" + (sec / 10) + (sec % 10);
				yield return new WaitForSeconds(1);
				// Ticks once per second; at zero the full label returns and cor is cleared.
				_Timer--;
			}

			UpdateApTimerMax();
			cor = null;
		}

		private void CallBackAchieveInfo(JToken _Token)
		{
			// Replies are dropped while the panel is inactive; the next Enter requests the data
			// again.
			if (gameObject == null) return;
			if (!gameObject.activeInHierarchy) return;

			AchieveInfo achieveInfo = _Token.ToObject<AchieveInfo>();
			Singleton<GamePlayerMng>.Instance.UpdtaeAchieveInfo(achieveInfo);

			UpdateAchieveState();
			UpdateDreamlandEventState();
		}

		private void CallBackGetVipInfo(JToken _Token)
		{
			if (gameObject == null) return;
			if (!gameObject.activeInHierarchy) return;

			// Only the "Vip" field of the reply is read, and it replaces the cached model's Vip.
			JsonVipModel vip = _Token["Vip"].ToObject<JsonVipModel>();

			Singleton<GamePlayerMng>.Instance.model.Vip = vip;
			UpdateVipState();
		}

		private void UpdateAchieveState()
		{
			// Red dots are always hidden in the Version game type.
			bool _ActiveSelf = QApp.GetGameType() != eGameType.Version && Singleton<GamePlayerMng>.Instance.HaveAchieveGet();

			imgAchievePoint.gameObject.SetActive(_ActiveSelf);
		}

		private void UpdateDreamlandEventState()
		{
			right.UpdateDreamlandEventState();
		}

		private void UpdateEmailState()
		{
			bool _ActiveSelf = QApp.GetGameType() != eGameType.Version && Singleton<GamePlayerMng>.Instance.HaveEmailGet();

			imgEamilPoint.gameObject.SetActive(_ActiveSelf);
		}

		private void UpdateVipState()
		{
			List<int> _VipSteleList = Singleton<GamePlayerMng>.Instance.GetVipState();

			// The dot shows when any entry of the VIP state list equals 1.
			bool _ActiveSelf = QApp.GetGameType() != eGameType.Version && _VipSteleList.Contains(1);

			imgVipPoint.gameObject.SetActive(_ActiveSelf);
		}

		private void UpdateHeroState()
		{
			bool _ActiveSelf = QApp.GetGameType() != eGameType.Version && AllHeroUICtr.HaveInfo();

			imgHeroPoint.gameObject.SetActive(_ActiveSelf);
		}

		private void UpdateChangeState()
		{
			// When preState is true the right side is visible, so the dot reflects whether the
			// hidden left side has something to show, and the reverse when false.
			bool _ActiveSelf = false;

			if (preState)
			{
				_ActiveSelf = MainMenuLeftUICtr.HaveInfo();
			}
			else
			{
				_ActiveSelf = MainMenuRightUICtr.HaveInfo();
			}

			imgChangePoint.gameObject.SetActive(_ActiveSelf);
		}
	}
}
