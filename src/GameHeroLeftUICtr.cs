/*
 * Drives the left-hand hero panel, which shows one hero's name, star icons, weapon, faction,
 * upgrade-progress fill and spine animation. From it the player can step through owned heroes,
 * equip or unequip a weapon, and open the star-upgrade popup. Init must run before ShowHeroInfo,
 * because it looks up the widgets, registers three network callbacks and builds the
 * quality-to-sprite table; End removes those callbacks. ShowHeroInfo stores the current hero id
 * and faction hero list that the button handlers read. Navigation and server responses that change
 * the shown hero invoke the delegate given to Init with the hero id.
 */
namespace JiangHu
{
	using DG.Tweening;
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	public class GameHeroLeftUICtr : QUIBase
	{
		private Text texName;
		private Image imgWeapon;
		private Image imgFaction;
		private Image[] imgStarArray;
		private Image imgLoading;
		private Transform traSpine;
		private QSpinePeopleCtr preAnim;
		private string preSpineName = string.Empty;
		private int heroId;
		private TplHero tpl;
		/// <summary>
		/// Delegate from Init; UpdateGameModel invokes it with heroId after navigation or a weapon
		/// or star change.
		/// </summary>
		private Action<int> del;
		/// <summary>
		/// next and now come from TplHero.GetHeroUpgrade (upgrade[1] and upgrade[0]); their ratio
		/// fills imgUpgradeStar, and both are passed to the upgrade popup.
		/// </summary>
		private int next;
		private int now;
		private Image imgUpgradeStar;
		private Image imgWeaponAdd;
		private eHeroFaction faction;
		/// <summary>
		/// Owned hero ids of the current faction, used by the previous and next buttons; it stays
		/// null until ShowHeroInfo is called for an owned hero.
		/// </summary>
		private List<int> heros;
		/// <summary>
		/// Animation frames per quality, filled in Init from sprites whose names carry the quality
		/// number.
		/// </summary>
		private Dictionary<eThreeQuationType, List<Sprite>> dicDengBg;
		private QTexsCtr texCtr;
		private QSpineNormalCtr spineCtr;
		private Image imgUpgradeRedPoint;
		private Button btnUpgrade;
		private Button btnPre;
		private Button btnNext;
		private Button btnWeapon;
		private QTexsCtr loadingCtr;

		public void Init(System.Action<int> _Del)
		{
			InitSomeInfo();
			MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.EquipWeaponRes, CallBackEquipWeapon);
			MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.UnequipWeaponRes, CallBackUnequipWeapon);
			MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.UpgradeHeroStarRes, CallBackUpgradeHeroStarRes);
			del = _Del;
			dicDengBg = new Dictionary<eThreeQuationType, List<Sprite>>();
			List<Sprite> spriteList = QLoad.LoadSprites(eABType.GameSpriteDeng);
			if ((null != spriteList) && (0 < spriteList.Count))
			{
				for (int _Index = 0; _Index < spriteList.Count; _Index++)
				{
					Sprite sprite = spriteList[_Index];
					// Qualities 1 to 3 are tried in turn; a sprite named with "heroItemBg_2" is
					// filed under quality 2, and the break keeps each sprite under at most one
					// quality.
					for (int q = 1; q < 4; q++)
					{
						eThreeQuationType qua = (eThreeQuationType)q;
						string texName = "heroItemBg_" + (int)qua;
						if (sprite.name.Contains(texName))
						{
							OpSpr(qua, sprite);
							break;
						}
					}
				}
				// texCtr is created only when at least one sprite was loaded.
				texCtr = imgUpgradeStar.gameObject.AddComponent<QTexsCtr>();
			}
			// A failure while building the upgrade effect is only logged, so Init still finishes;
			// spineCtr may then stay null, which CallBackUpgradeHeroStarRes checks before use.
			try
			{
				spineCtr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.DreamAndGameSpineCommon, "wx_sx_SkeletonData", null);
				spineCtr.transform.SetParent(this.transform);
				spineCtr.transform.SetAsLastSibling();
				spineCtr.transform.position = traSpine.position;
			}
			catch (Exception _Exception)
			{ 
				Debug.Log("错误: " + _Exception.Message);
			}
		}

		public void End()
		{
			MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.EquipWeaponRes, CallBackEquipWeapon);
			MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.UnequipWeaponRes, CallBackUnequipWeapon);
			MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.UpgradeHeroStarRes, CallBackUpgradeHeroStarRes);
		}

		/// <summary>
		/// Passing _Update as true forces the faction hero list to be fetched again.
		/// </summary>
		public void ShowHeroInfo(int _ModelId, bool _Update = false)
		{
			heroId = _ModelId;
			int star = Singleton<GamePlayerMng>.Instance.GetHeroStar(heroId);
			tpl = TplHero.GetTpl(heroId);
			texName.text = tpl.GetName();
			ShowStar(star, tpl.GetQuality());
			GameHeroModel heroModel = Singleton<GamePlayerMng>.Instance.GetHero(heroId);
			bool _IsHave = (null != heroModel);
			if (_IsHave && heroModel.IsHaveWeapon())
			{
				ShowWeapon(heroModel.GetGameWeaponModel());
			}
			else
			{
				HideWeapon();
			}
			string spineName = tpl.GetSpineName();
			// The spine is rebuilt only on the first call or when the spine name changes. preAnim
			// is assigned only after InsAnim's 0.5 s delay, so until then it stays null.
			if (null == preAnim)
			{
				InsAnim(tpl);
			}
			else if (preSpineName != spineName)
			{
				preAnim.End();
				InsAnim(tpl);
			}
			preSpineName = spineName;
			int[] upgrade = TplHero.GetHeroUpgrade(heroId);
			now = upgrade[0];
			next = upgrade[1];
			// For example, now 3 and next 10 give a fill of 0.3.
			imgUpgradeStar.fillAmount = (float)now / (float)next;
			imgUpgradeStar.gameObject.SetActive(_IsHave && (0 < now));
			imgFaction.sprite = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, tpl.faction.ToString());
			string namePic = "heroItem" + (int)tpl.quality;
			btnUpgrade.image.sprite = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, namePic);
			faction = tpl.faction;
			if (_IsHave && (0 < now))
			{
				texCtr.SetLoop(true);
				texCtr.PlayAnim(dicDengBg[tpl.quality], imgUpgradeStar);
			}
			// The list is fetched again when forced, when none exists yet, or when its first hero
			// is not in the shown hero's faction, for example after jumping to a hero of another
			// faction.
			bool _UpdateFac = (_Update || (null == heros));
			if (!_UpdateFac && (null != heros) && _IsHave)
			{
				var _Tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, heros[0]) as TplHero;
				_UpdateFac = !_Tpl.BelongtoFac(faction);
			}
			// An unowned hero never replaces the list, so the previous faction's list stays in
			// use.
			if (_IsHave && _UpdateFac)
			{
				heros = Singleton<GamePlayerMng>.Instance.GetHaveHeros(faction);
			}
			UpdateRedPoint();
			var _WeaponInfo = Singleton<GamePlayerMng>.Instance.GetAllCanEquipWeapon();
			imgWeaponAdd.gameObject.SetActive((null != _WeaponInfo) && (0 < _WeaponInfo.Count));
			// Navigation and weapon buttons are shown only for owned heroes.
			btnPre.gameObject.SetActive(_IsHave);
			btnNext.gameObject.SetActive(_IsHave);
			btnWeapon.gameObject.SetActive(_IsHave);
		}

		public void ShowHide(bool _Info)
		{
			gameObject.SetActive(_Info);
		}

		private void OpSpr(eThreeQuationType _Qua, Sprite _Spr)
		{
			if (!dicDengBg.ContainsKey(_Qua))
			{
				dicDengBg.Add(_Qua, new List<Sprite>());
			}
			dicDengBg[_Qua].Add(_Spr);
		}

		/// <summary>
		/// Shows a looping loading animation, then after 0.5 s hides it and places the hero's spine
		/// at traSpine at 1.2 scale. Killing the named tween first drops a pending delayed call
		/// registered under that name by an earlier call.
		/// </summary>
		private void InsAnim(TplHero _Hero)
		{
			if (null == loadingCtr)
			{
				loadingCtr = imgLoading.gameObject.AddComponent<QTexsCtr>();
				loadingCtr.SetImage(imgLoading);
				loadingCtr.SetSave();
				loadingCtr.SetLoop(true);
			}
			loadingCtr.ShowOrHide(true);
			loadingCtr.PlayAnim(Singleton<QWaitSerUIMng>.Instance.GetLoadingSpr());
			const string _TweenKillName = "heroLeftAnim";
			DOTween.Kill(_TweenKillName);
			QTool.WaitTime(0.5f, delegate ()
			{
				loadingCtr.ShowOrHide(false);
				preAnim = MonoSingleton<QSpineMng>.Instance.GetPeopleAnimObj(_Hero);
				preAnim.SetParent(this.traSpine);
				preAnim.SetPos(this.traSpine.position, Space.World);
				preAnim.transform.localScale = Vector3.one;
				preAnim.transform.localScale = Vector3.one * 1.2f;
			}, _TweenKillName);


		}

		/// <summary>
		/// The first _Level star images get the quality sprite and the rest the empty one; for
		/// example, level 3 of 5 images gives three filled stars and two empty ones.
		/// </summary>
		private void ShowStar(int _Level, eThreeQuationType _Qua)
		{
			var _Spr = SpriteGetTool.GetStarBgSprGouYu(_Qua);
			for (int i = 0; i < _Level; i++)
			{
				imgStarArray[i].sprite = _Spr;
			}
			for (int i = _Level; i < imgStarArray.Length; i++)
			{
				imgStarArray[i].sprite = SpriteGetTool.GetStarBgSprGouYu(eThreeQuationType.None);
			}
		}

		private void ShowWeapon(JsonWeaponModel _Model)
		{
			imgWeapon.gameObject.SetActive(true);
			imgWeapon.sprite = _Model.GetNormalIcon();
			imgWeapon.SetNativeSize();
		}

		private void HideWeapon()
		{
			imgWeapon.gameObject.SetActive(false);
		}

		private void InitSomeInfo()
		{
			texName = GetTex("TexHeroName");
			imgWeaponAdd = GetImg("imgWeaponAdd");
			imgWeapon = GetImg("imgWeapon");
			imgFaction = GetImg("imgFaction");
			imgUpgradeRedPoint = GetImg("imgUpgradeRedPoint");
			imgLoading = GetImg("imgLoading");
			traSpine = GetGo("SpinePoint").transform;
			btnPre = InitBtnHaveSound("btnPre", BtnPreClick);
			btnNext = InitBtnHaveSound("btnNext", BtnNextClick);
			btnWeapon = InitBtnHaveSound("btnWeapon", BtnWeaponClick);
			var tra = GetGo("StarItem").transform;
			// Star images in hierarchy order; ShowStar fills them from the first.
			imgStarArray = tra.GetComponentsInChildren<Image>();
			imgUpgradeStar = GetImg("imgSmallInfo");
			btnUpgrade = InitBtnHaveSound("imgBigInfo", BtnUpgradeClick);
		}

		private void BtnUpgradeClick()
		{
			// Does nothing when no hero is shown (id 0) or the hero is already at TplHero.MaxStar.
			if ((0 == heroId) || (TplHero.MaxStar <= Singleton<GamePlayerMng>.Instance.GetHeroStar(heroId)))
			{
				return;
			}
			MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.GameUI, QUIName_DreamAndGame.HeroUpgradeUICtr.ToString(), heroId, now, next);
		}

		/// <summary>
		/// Does nothing when no weapon can be equipped. Without a weapon, the hero goes straight to
		/// weapon selection; with one, the weapon's info is shown with unequip and change actions.
		/// </summary>
		private void BtnWeaponClick()
		{
			var _Can = Singleton<GamePlayerMng>.Instance.GetAllCanEquipWeapon();
			if (_Can.Count <= 0)
			{
				return;
			}
			if (!Singleton<GamePlayerMng>.Instance.HeroHaveWeapon(heroId))
			{
				SelectWeapon();
			}
			else
			{
				var _Weapon = Singleton<GamePlayerMng>.Instance.HeroGetWeapon(heroId);
				Singleton<EquipItemUIMng>.Instance.ShowInfo(_Weapon).SetClickInfo(QLangeage.GetStr(QLangeage.Hero_DisEquip), delegate ()
				{
					RequreUnquipWeapon();
				}, true, QLangeage.GetStr(QLangeage.Hero_Change), SelectWeapon, true);
			}
		}

		/// <summary>
		/// Shows the previous hero in the list. At index 0, or when the hero is not in the list
		/// (index -1), it moves to the previous faction's last hero; either way the owner is then
		/// notified.
		/// </summary>
		private void BtnPreClick()
		{
			int _Index = heros.IndexOf(heroId);
			if (0 < _Index)
			{
				int _Temp = heros[_Index - 1];
				ShowHeroInfo(_Temp);
			}
			else
			{
				UpdateFaction(true);
			}
			UpdateGameModel();
		}

		/// <summary>
		/// Shows the next hero. An index of -1 yields the first list entry; at the list's end it
		/// moves to the next faction's first hero.
		/// </summary>
		private void BtnNextClick()
		{
			int _Index = heros.IndexOf(heroId);
			if ((_Index + 1) < heros.Count)
			{
				int _Temp = heros[_Index + 1];
				ShowHeroInfo(_Temp);
			}
			else
			{
				UpdateFaction(false);
			}
			UpdateGameModel();
		}

		/// <summary>
		/// Cycles factions between HaoXia and QiZong with wrap-around, stepping through the enum
		/// values between them. It recurses past factions with no owned heroes and shows the last
		/// hero when going back or the first when going forward.
		/// </summary>
		private void UpdateFaction(bool _Pre)
		{
			if (_Pre)
			{
				if (faction == eHeroFaction.HaoXia)
				{
					faction = eHeroFaction.QiZong;
				}
				else
				{
					faction -= 1;
				}
			}
			else
			{
				if (faction == eHeroFaction.QiZong)
				{
					faction = eHeroFaction.HaoXia;
				}
				else
				{
					faction += 1;
				}
			}
			heros = Singleton<GamePlayerMng>.Instance.GetHaveHeros(faction);
			int _Ccount = heros.Count;
			if (_Ccount < 1)
			{
				UpdateFaction(_Pre);
			}
			else if (_Pre)
			{
				ShowHeroInfo(heros[_Ccount - 1]);
			}
			else
			{
				ShowHeroInfo(heros[0]);
			}
		}

		private void SelectWeapon()
		{
			var _Can = Singleton<GamePlayerMng>.Instance.GetAllCanEquipWeapon();
			MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.GameUI, QUIName_Game.ItemSelectUICtr.ToString(),
				eItemSelectType.Weapon, _Can, new Action<object>(RequreEquipWeapon));
		}

		/// <summary>
		/// Sends an equip request for the shown hero; WeaponId stays 0 when the selection is null.
		/// </summary>
		private void RequreEquipWeapon(object _Info)
		{
			JsonEquipWeapon _Req = new JsonEquipWeapon(heroId);
			if (null != _Info)
			{
				JsonWeaponModel _Temp = (JsonWeaponModel)_Info;
				_Req.SetWeaponId(_Temp.Tid);
			}
			MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.EquipWeaponReq, _Req);
		}

		/// <summary>
		/// Responses are applied only for the shown hero. Local player data is updated first, then
		/// the owner is notified.
		/// </summary>
		private void CallBackEquipWeapon(Newtonsoft.Json.Linq.JToken _Token)
		{
			if (!gameObject.activeInHierarchy)
			{
				return;
			}
			JsonEquipWeapon _Defuat = _Token.ToObject<JsonEquipWeapon>();
			if (heroId == _Defuat.HeroId)
			{
				Singleton<GamePlayerMng>.Instance.HeroEquipWeapon(heroId, _Defuat.WeaponId);
				UpdateGameModel();
			}
		}

		private void RequreUnquipWeapon()
		{
			// The unequip request carries only the hero id.
			var _Requre = new { HeroId = heroId };
			MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.UnequipWeaponReq, _Requre);
		}

		private void CallBackUnequipWeapon(Newtonsoft.Json.Linq.JToken _Token)
		{
			if (!gameObject.activeInHierarchy)
			{
				return;
			}
			int _HeroId = (int)_Token["HeroId"];
			if (_HeroId == heroId)
			{
				Singleton<GamePlayerMng>.Instance.HeroCancleWeapon(heroId);
				UpdateGameModel();
			}
		}

		private void UpdateGameModel()
		{
			del(heroId);
		}

		private void CallBackUpgradeHeroStarRes(Newtonsoft.Json.Linq.JToken _Token)
		{
			if (!gameObject.activeInHierarchy)
			{
				return;
			}
			int _HeroId = (int)_Token["HeroId"];
			int _Star = (int)_Token["Star"];
			// The response must match the shown hero, and that hero must be owned. The sound
			// plays, the new star count is stored, the owner is notified and the effect plays the
			// "sx" animation.
			if ((_HeroId == heroId) && Singleton<GamePlayerMng>.Instance.HaveHero(_HeroId))
			{
				MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.game_heroUpdrade);
				Singleton<GamePlayerMng>.Instance.HeroUpgradeStar(heroId, _Star);
				UpdateGameModel();
				if (null != spineCtr)
				{
					spineCtr.PlayAnim("sx", false);
				}
			}
		}

		private void UpdateRedPoint()
		{
			// The red point is suppressed when the game type is Version; otherwise it follows
			// HaveInfo.
			bool haveInfo = (eGameType.Version != QApp.GetGameType());
			if (haveInfo)
			{
				haveInfo = HaveInfo(heroId);
			}
			imgUpgradeRedPoint.gameObject.SetActive(haveInfo);
		}

		/// <summary>
		/// Returns true when the template says the hero can upgrade and, if the hero is owned, its
		/// star is below MaxStar. An unowned hero that can upgrade also returns true.
		/// </summary>
		public static bool HaveInfo(int _Id)
		{
			var _Have = TplHero.HeroCanUpgrade(_Id);
			if (_Have && Singleton<GamePlayerMng>.Instance.HaveHero(_Id))
			{
				var _State = Singleton<GamePlayerMng>.Instance.GetHeroStar(_Id);
				_Have = (_State < TplHero.MaxStar);
			}
			return _Have;
		}
	}

	/// <summary>
	/// Payload for the equip request and response; its HeroId and WeaponId fields carry the ids.
	/// </summary>
	public class JsonEquipWeapon
	{
		public int HeroId;
		public int WeaponId;

		public JsonEquipWeapon(int _HeroId)
		{
			HeroId = _HeroId;
			WeaponId = 0;
		}

		public void SetWeaponId(int _WeaponId)
		{
			WeaponId = _WeaponId;
		}
	}
}
