/*
 * Shows a popup with one card's details: its card view, a description and an optional explore
 * text, each revealed by widening a mask. A second copy of the card, one star or level ahead
 * depending on the mode passed in, is built on entry and shown for as long as the next button is
 * held down, with changed lines and a changed price highlighted. The upgrade button sends a
 * star-upgrade request, and the network reply updates the shared card and preview. An optional
 * action button, set up by ShowExtraInfo after the popup opens, runs one card operation and passes
 * a message to the caller's callback. Init must run before Enter, because Enter uses the frame
 * animator that NextAnim creates.
 */
namespace JiangHu
{
	using DG.Tweening;
	using Newtonsoft.Json.Linq;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;

	public class BattleCardInfoUICtr : QUIPanel
	{
		private CardUICtr uiCtr;
		private Image img1;
		private Text texDesc;
		private GameObject goExplore;
		private Text texExplore;
		private Image imgExplore;
		private GameObject goUpgrade;
		private Slider sliderProgress;
		private Text texProgress;
		private Image imgQua;
		private Text texUpgradeName;
		private Button btnExtra;
		private Text texExtra;
		private eCardPageType type;
		private Action<string> delFinsh;
		private int speicalId;
		private EventTrigger nexTrigger;
		/// <summary>
		/// Y positions for the next button: index 0 when the action button is hidden, index 1 when
		/// it is shown.
		/// </summary>
		private List<int> nexPos = new List<int>() { -190, -125 };
		private RectTransform rectInfoMask;
		private RectTransform rectExploreMask;
		private JsonCardModel card;
		private JsonCardModel nextCard;
		private BattleActorCtr actor;
		/// <summary>
		/// Preview mode: 1 previews one more star, capped at TplCard.MaxStar; 2 previews
		/// UpgradeLevel; any other value previews the same star.
		/// </summary>
		private int showNextUpgradeInfo;
		private bool showUpgrade;
		/// <summary>
		/// Captured once in Init and restored in Enter, because IeCardAnim shrinks the card view to
		/// zero and moves it away.
		/// </summary>
		private Vector3 olaPos = Vector3.zero;
		private Vector3 oldScale = Vector3.zero;
		private Transform traPoint;
		/// <summary>
		/// Label for the upgrade section: index 0 when the player already owns the card, index 1
		/// otherwise.
		/// </summary>
		private List<string> info = new List<string>() { "突破", "拓印" };
		private static List<ePopupType> normalList = new List<ePopupType>() { ePopupType.NoMask, ePopupType.EnterAnim, ePopupType.CloseUpdate };
		/// <summary>
		/// The upgrade button sends its request only when nowCount reaches maxCount.
		/// </summary>
		private int nowCount;
		private int maxCount;
		private QSpineNormalCtr spineEffect;
		/// <summary>
		/// Card id of the last upgrade request; replies carrying any other CardId are ignored.
		/// </summary>
		private int wantId;
		private DG.Tweening.Tweener tw;
		private Coroutine cor;
		private DG.Tweening.Sequence se;
		/// <summary>
		/// Full mask width that the reveal animation widens to.
		/// </summary>
		private float normalLength = 306;
		private float moveTimer = 0.2f;
		private float waitTimer = 0.1f;
		private float betwwnTimer = 0.1f;
		private DG.Tweening.Sequence juanZhouQue1;
		private DG.Tweening.Sequence juanZhouQue2;
		private QTexsCtr tex;
		private List<Sprite> sprs;

		public BattleCardInfoUICtr() : base()
		{
		}
		public override void Init()
		{
			{
				this.uiCtr = base.GetGo<CardUICtr>("MapCard");
				this.texDesc = this.GetTex("TexInfo1");
				this.img1 = this.GetImg("One");
				this.goExplore = this.GetGo("parentExplore");
				this.imgExplore = this.GetImg("imgExplore");
				this.texExplore = this.GetTex("texExplore");
				this.imgQua = this.GetImg("imgQuaInfo");
				this.texUpgradeName = this.GetTex("texUpgradeName");
				this.goUpgrade = this.GetGo("goUpgrade");
				this.sliderProgress = base.GetGo<Slider>("StarSlider");
				this.texProgress = this.GetTex("TexSliderInfo");
				this.btnExtra = this.InitBtnHaveSound("btnExtra", new UnityEngine.Events.UnityAction(this.BtnExtraClick));
				this.texExtra = this.GetTex("texExtra");
				this.InitBtnHaveSound("btnUpgrade", new UnityEngine.Events.UnityAction(this.BtnUpgradeStarClcik));
				this.nexTrigger = base.GetGo<EventTrigger>("btnNext");
				// Pressing the next button shows the preview card and releasing it restores the
				// current card, so the preview lasts only while the button is held.
				this.AddEventOnTrigger(this.nexTrigger, EventTriggerType.PointerDown, new UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>(this.BtnNexDownClick));
				this.AddEventOnTrigger(this.nexTrigger, EventTriggerType.PointerUp, new UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData>(this.BtnNexUpClick));
				this.rectInfoMask = this.GetTra("imgInfoMask") as RectTransform;
				this.rectExploreMask = this.GetTra("imgExploreMask") as RectTransform;
				this.uiCtr.Init();
				this.uiCtr.SetClickInfo(delegate (CardUICtr obj0)
				{
				});
				// Creates tex and sprs, which Enter and ShowTrigger use, so this has to run before
				// either of them.
				this.NextAnim();
				// Read after uiCtr.Init so that the resting transform is the one Enter later
				// restores.
				this.olaPos = this.uiCtr.transform.localPosition;
				this.oldScale = this.uiCtr.transform.localScale;
				this.traPoint = this.GetTra("targetPoint");
				// The handler is registered for the panel's whole lifetime and removed again in
				// End.
				MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.UpgradeCardStarRes, new Action<JToken>(this.CallBackUpgradeCardStarRes));
				return;
			}
		}

		protected override void End()
		{
			{
				MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.UpgradeCardStarRes, new Action<JToken>(this.CallBackUpgradeCardStarRes));
				return;
			}
		}

		public override void Enter(params object[] _Arg)
		{
			{
				base.Enter(_Arg);
				// With no arguments the popup closes itself; otherwise Enter expects exactly the
				// four values that ShowInfo packs, in that order, and the casts throw if the types
				// differ.
				if (0 < _Arg.Length)
				{
					this.card = _Arg[0] as JsonCardModel;
					this.actor = _Arg[1] as BattleActorCtr;
					this.showNextUpgradeInfo = (int)_Arg[2];
					this.showUpgrade = (bool)_Arg[3];
					// Must follow the read of showNextUpgradeInfo, because GetNextCard branches on
					// it.
					this.nextCard = this.GetNextCard(this.card);
					// Clears any action-button state left from an earlier opening; ShowExtraInfo
					// sets it again if the caller needs it.
					this.type = eCardPageType.None;
					this.ShowOrExtra(false);
					this.ShowTrigger(false);
					this.UpdateInfo(true);
					this.tex.PlayAnim(this.sprs, null, 0);
					// Both masks start at zero width, and after waitTimer (0.1 s) DoAnimInfo
					// widens them to reveal the text.
					this.SetInfoInfo(0);
					this.SetExploreInfo(0);
					this.tw = QTool.WaitTime(this.waitTimer, new Action(this.DoAnimInfo), string.Empty);
					this.uiCtr.transform.localPosition = this.olaPos;
					this.uiCtr.transform.localScale = this.oldScale;
				}
				else
				{
					this.CloseSelf();
				}
				return;
			}
		}

		public override void Exit()
		{
			{
				base.Exit();
				this.ClearInfo();
				return;
			}
		}

		private void ClearInfo()
		{
			{
				if (this.tw != null)
				{
					this.tw.Kill(false);
				}

				if (this.cor != null)
				{
					base.StopCoroutine(this.cor);
				}

				if (this.se != null)
				{
					this.se.Kill(false);
				}

				if (this.juanZhouQue1 != null)
				{
					this.juanZhouQue1.Kill(false);
				}

				if (this.juanZhouQue2 != null)
				{
					this.juanZhouQue2.Kill(false);
				}

				return;
			}
		}

		/// <summary>
		/// Builds a separate CardModel from the source card's tid and star, so changing the preview
		/// never touches the card itself. In mode 1 a 3-star card previews 4 stars, while a card
		/// already at MaxStar stays at MaxStar. Special powers are copied only when the source is a
		/// CardModel.
		/// </summary>
		private JsonCardModel GetNextCard(JsonCardModel _Card)
		{
			{
				CardModel cardModel;
				cardModel = new CardModel(_Card.GetTid());
				cardModel.SetStar(_Card.GetStar());
				if (this.showNextUpgradeInfo == 1)
				{
					int num;
					num = _Card.GetStar() + 1;
					num = Math.Min(TplCard.MaxStar, num);
					cardModel.SetStar(num);
				}
				else if (this.showNextUpgradeInfo == 2)
				{
					cardModel.UpgradeLevel();
				}

				if (_Card is CardModel)
				{
					CardModel cardModel2;
					cardModel2 = _Card as CardModel;
					cardModel.OpSpecialPowers(cardModel2.GetSpecialPower());
				}

				return cardModel;
			}
		}

		/// <summary>
		/// Meant to be called on the popup that ShowInfo returns. Each page type gets its own
		/// button label, and a type outside the switch leaves the label empty. For UpgradeLevel the
		/// next button is shown even when upgrading stars is not possible.
		/// </summary>
		public void ShowExtraInfo(eCardPageType _Type, Action<string> _DelFinsh, int _SpecialId)
		{
			{
				this.type = _Type;
				this.delFinsh = _DelFinsh;
				this.speicalId = _SpecialId;
				string tex;
				tex = string.Empty;
				switch (_Type)
				{
					case eCardPageType.UpgradeLevel:
					tex = "修炼";
					break;
					case eCardPageType.RemoveCard:
					tex = "遗忘";
					break;
					case eCardPageType.CopyCard:
					tex = "复制";
					break;
					case eCardPageType.ChangeCard:
					tex = "变化";
					break;
					case eCardPageType.AddPower:
					tex = "确定";
					break;
				}

				this.texExtra.text = tex;
				this.ShowOrExtra(true);
				this.ShowTrigger(this.type == eCardPageType.UpgradeLevel);
				return;
			}
		}

		/// <summary>
		/// Packs the arguments in the order Enter reads them.
		/// </summary>
		public static BattleCardInfoUICtr ShowInfo(JsonCardModel _Info, BattleActorCtr _Actor, int _ShowNext = 0, bool _Show = false)
		{
			{
				BattleCardInfoUICtr battleCardInfoUICtr;
				battleCardInfoUICtr = MonoSingleton<QUISingleton>.Instance.OpenPopup(eABType.DreamAndGameUI, QUIName_DreamAndGame.BattleCardInfoUICtr.ToString(), BattleCardInfoUICtr.normalList, new object[] { _Info, _Actor, _ShowNext, _Show }) as BattleCardInfoUICtr;
				return battleCardInfoUICtr;
			}
		}

		/// <summary>
		/// With _IsNow true it shows the current card; with false it shows the preview. Description
		/// lines are recolored green only in the preview, and only where GetCardPowerHaveChange
		/// reports a change. Lines past the end of that list are never highlighted, so card types
		/// that produce an empty list show no highlight.
		/// </summary>
		private void UpdateInfo(bool _IsNow)
		{
			{
				JsonCardModel jsonCardModel;
				jsonCardModel = _IsNow ? this.card : this.nextCard;
				this.uiCtr.ShowInfo(jsonCardModel, this.actor);
				List<string> cardConDesc;
				cardConDesc = JsonCardModel.GetCardConDesc(jsonCardModel, this.actor);
				List<bool> cardPowerHaveChange;
				cardPowerHaveChange = this.GetCardPowerHaveChange();
				int num;
				num = Mathf.Min(cardConDesc.Count, cardPowerHaveChange.Count);
				for (int i2 = 0; i2 < num; ++i2)
				{
					bool flag;
					flag = !_IsNow;
					if (flag)
					{
						flag = cardPowerHaveChange[i2];
					}

					if (flag)
					{
						string text;
						text = cardConDesc[i2];
						text = text.RemoveRichColor();
						cardConDesc[i2] = text.ChangeStrColor("#59E800FF");
					}
				}

				string tex;
				tex = DealCardPowerFactroy.TranConToDesc(cardConDesc);
				this.texDesc.text = tex;
				float num2;
				// Adds 25 units of padding, and gives the mask the same height so that the reveal
				// covers the whole text.
				num2 = this.texDesc.preferredHeight + 25f;
				this.img1.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, num2);
				this.rectInfoMask.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, num2);
				tex = JsonCardModel.GetCardExploreDesc(jsonCardModel, this.actor);
				bool flag2;
				flag2 = !string.IsNullOrEmpty(tex);
				// The explore block is hidden when its description is empty.
				this.goExplore.SetActive(flag2);
				this.texExplore.text = tex;
				num2 = this.texExplore.preferredHeight + 55f;
				this.imgExplore.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, num2);
				this.rectExploreMask.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, num2);
				Vector3 localPosition;
				localPosition = this.goExplore.transform.localPosition;
				Vector2 sizeDelta;
				sizeDelta = this.img1.rectTransform.sizeDelta;
				// Places the explore block below the info panel; for example, an info height of
				// 200 gives y = 85.
				localPosition.y = -sizeDelta.y + 285;
				this.goExplore.transform.localPosition = localPosition;
				// The upgrade progress is refreshed only for the current card, so holding the
				// preview leaves it unchanged.
				if (_IsNow)
				{
					this.UpdateUpgrade(jsonCardModel);
				}

				int useValueHaveActor;
				useValueHaveActor = this.card.GetUseValueHaveActor(this.actor);
				int useValueHaveActor2;
				useValueHaveActor2 = this.nextCard.GetUseValueHaveActor(this.actor);
				string text2;
				text2 = "#FFFFFFFF";
				// The price turns green only in the preview, and only when the preview's cost
				// differs from the current cost.
				if (useValueHaveActor != useValueHaveActor2 && !_IsNow)
				{
					text2 = "#14AA00FF";
				}

				this.uiCtr.SetPriceColor(text2);
				return;
			}
		}

		/// <summary>
		/// The upgrade section is hidden at max star or when showUpgrade is false. The next button
		/// stays visible while upgrading is possible or when the page type is UpgradeLevel.
		/// UpdateInfo(true) runs this on every release of the next button, so the button's
		/// visibility is recomputed each time.
		/// </summary>
		private void UpdateUpgrade(JsonCardModel cardTemp)
		{
			{
				bool flag;
				flag = TplCard.MaxStar <= cardTemp.GetStar() || !this.showUpgrade;
				this.ShowTrigger(!flag || this.type == eCardPageType.UpgradeLevel);
				if (flag)
				{
					this.goUpgrade.SetActive(false);
				}
				else
				{
					int tid;
					tid = cardTemp.GetTid();
					JsonItemModel cardItem;
					cardItem = Singleton<GamePlayerMng>.Instance.GetCardItem(tid);
					this.goUpgrade.SetActive(true);
					TplUpgradeStar upgrade;
					upgrade = cardTemp.GetUpgrade();
					// An item count of zero is used when the player holds no such item; for
					// example, 3 owned against 5 needed shows "3/5" and a partly filled slider.
					this.nowCount = ((cardItem != null) ? cardItem.Num : 0);
					this.maxCount = upgrade.card;
					this.sliderProgress.maxValue = this.maxCount;
					this.sliderProgress.value = this.nowCount;
					this.texProgress.text = this.nowCount + "/" + this.maxCount;
					this.imgQua.sprite = SpriteGetTool.GetStarBgSprGouYu((eThreeQuationType)cardTemp.GetQuality());
					this.imgQua.SetNativeSize();
					bool flag2;
					flag2 = Singleton<GamePlayerMng>.Instance.GetCard(tid) != null;
					this.texUpgradeName.text = this.info[flag2 ? 0 : 1];
				}

				return;
			}
		}

		/// <summary>
		/// Returns one flag per description line. For NeiGong and WaiGong the powers are paired by
		/// index, and a power missing on either side counts as changed; for example, 2 current
		/// powers against 3 give [c0, c1, true]. The list is empty when the current powers are
		/// null. For ZhaoHuan two fixed flags mark the first line if either card has a level,
		/// otherwise the second line.
		/// </summary>
		private List<bool> GetCardPowerHaveChange()
		{
			{
				List<bool> list;
				list = new List<bool>();
				eCardType cardType;
				cardType = this.card.GetCardType();
				if (cardType == eCardType.NeiGong || cardType == eCardType.WaiGong)
				{
					List<BattleEffectModel> powers;
					powers = this.card.GetPowers();
					List<BattleEffectModel> powers2;
					powers2 = this.nextCard.GetPowers();
					if (powers != null)
					{
						int num;
						num = Math.Max(powers.Count, powers2.Count);
						for (int i2 = 0; i2 < num; ++i2)
						{
							BattleEffectModel battleEffectModel;
							battleEffectModel = ((i2 < powers.Count) ? powers[i2] : null);
							BattleEffectModel battleEffectModel2;
							battleEffectModel2 = ((i2 < powers2.Count) ? powers2[i2] : null);
							if (battleEffectModel != null && battleEffectModel2 != null)
							{
								list.Add(battleEffectModel.HaveChange(battleEffectModel2));
							}
							else
							{
								list.Add(true);
							}
						}
					}
				}
				else if (cardType == eCardType.ZhaoHuan)
				{
					bool flag;
					flag = (this.nextCard.GetHaveLevel() || this.card.GetHaveLevel());
					if (flag)
					{
						list.Add(true);
						list.Add(false);
					}
					else
					{
						list.Add(false);
						list.Add(true);
					}
				}

				return list;
			}
		}

		/// <summary>
		/// Creates the spine effect on first use, parented under the card view and then reused.
		/// </summary>
		private void CheckCardAnim()
		{
			{
				if (this.spineEffect == null)
				{
					this.spineEffect = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.DreamAndGameSpineCommon, "card_effect_SkeletonData", this.uiCtr.transform);
					this.spineEffect.SetScale(Vector3.one * 1.7f);
				}

				return;
			}
		}

		private void ShowOrExtra(bool _Show)
		{
			{
				this.btnExtra.gameObject.SetActive(_Show);
				Vector3 localPosition;
				localPosition = this.nexTrigger.transform.localPosition;
				localPosition.y = (_Show ? this.nexPos[1] : this.nexPos[0]);
				this.nexTrigger.transform.localPosition = localPosition;
				return;
			}
		}

		/// <summary>
		/// Restarts the frame animation each time the button is shown.
		/// </summary>
		private void ShowTrigger(bool _Value)
		{
			{
				this.nexTrigger.gameObject.SetActive(_Value);
				if (_Value)
				{
					this.tex.PlayAnim(this.sprs, null, 0);
				}

				return;
			}
		}

		/// <summary>
		/// Records wantId before sending so that the reply can be matched to this card.
		/// </summary>
		private void BtnUpgradeStarClcik()
		{
			{
				if (this.maxCount <= this.nowCount)
				{
					this.wantId = this.card.GetTid();
					var pra = new { CardId = this.wantId };
					MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.UpgradeCardSraeReq, pra);
				}
				else
				{
					MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("数量不足");
				}

				return;
			}
		}

		private void BtnNexDownClick(BaseEventData _Info)
		{
			{
				this.UpdateInfo(false);
				return;
			}
		}

		private void BtnNexUpClick(BaseEventData _Info)
		{
			{
				this.UpdateInfo(true);
				return;
			}
		}

		/// <summary>
		/// Each branch closes the popup before calling the caller's callback with a result message.
		/// When type is None, which is what Enter sets, nothing happens.
		/// </summary>
		private void BtnExtraClick()
		{
			{
				string text;
				switch (this.type)
				{
					case eCardPageType.UpgradeLevel:
					text = this.card.UpgradeLevel();
					this.CloseSelf();
					this.delFinsh.Invoke(text);
					break;
					case eCardPageType.RemoveCard:
					Singleton<DreamPlayerMng>.Instance.RemoveCardInfo(this.card);
					this.CloseSelf();
					this.delFinsh.Invoke("遗忘武学: " + QTool.ChangeStrColor(this.card.GetName(), "#59E800FF") + "成功");
					break;
					case eCardPageType.CopyCard:
					{
						CardModel cardModel;
						cardModel = Singleton<CardLoadMng>.Instance.SpawnCard(this.card.GetTid());
						cardModel.SetStar(this.card.GetStar());
						MonoSingleton<DreamMapMng>.Instance.AddCardAnim(cardModel);
						this.CloseSelf();
						this.delFinsh.Invoke(string.Empty);
					}
					break;
					case eCardPageType.ChangeCard:
					{
						Singleton<DreamPlayerMng>.Instance.RemoveCardInfo(this.card);
						int num;
						// Returns a card id that SpawnCard turns into a new card; the new card
						// keeps the removed card's star.
						num = Singleton<CardLoadMng>.Instance.SpawnCardRangeByType(0);
						CardModel cardModel2;
						cardModel2 = Singleton<CardLoadMng>.Instance.SpawnCard(num);
						cardModel2.SetStar(this.card.GetStar());
						MonoSingleton<DreamMapMng>.Instance.AddCardAnim(cardModel2);
						this.CloseSelf();
						this.delFinsh.Invoke(this.card.GetName().ChangeStrColor("#59E800FF") + "变化" + cardModel2.GetName().ChangeStrColor("#59E800FF"));
					}
					break;
					case eCardPageType.AddPower:
					{
						CardModel cardModel3;
						cardModel3 = (this.card as CardModel);
						if (cardModel3 != null)
						{
							cardModel3.OpSpecialPower(this.speicalId);
						}

						this.CloseSelf();
						this.delFinsh.Invoke(string.Empty);
					}
					break;
				}

				return;
			}
		}

		/// <summary>
		/// Updates the star, rebuilds the preview and refreshes the display. IsHaveCard is read
		/// before AddCard, so the flag reflects ownership before this upgrade. For a card the
		/// player did not own yet, the card is added and ShiBeiAnim plays, which ends by closing
		/// the popup.
		/// </summary>
		private void CallBackUpgradeCardStarRes(JToken _Token)
		{
			{
				int num;
				num = (int)_Token["CardId"];
				int num2;
				num2 = (int)_Token["Star"];
				if (this.wantId == num)
				{
					this.card.SetStar(num2);
					this.nextCard = this.GetNextCard(this.card);
					bool flag;
					flag = Singleton<GamePlayerMng>.Instance.IsHaveCard(num);
					if (!flag)
					{
						Singleton<GamePlayerMng>.Instance.AddCard(this.card);
					}

					this.UpdateInfo(true);
					// Ensures the spine object exists before PlayAnim is called on it.
					this.CheckCardAnim();
					this.spineEffect.PlayAnim(TplCard.SpineAnims[0], false, false);
					if (!flag)
					{
						this.ShiBeiAnim();
					}
				}

				return;
			}
		}

		/// <summary>
		/// Hides the upgrade controls, kills any running tweens or coroutine, and rolls both masks
		/// closed before starting the closing card animation.
		/// </summary>
		private void ShiBeiAnim()
		{
			{
				this.goUpgrade.SetActive(false);
				this.nexTrigger.gameObject.SetActive(false);
				this.ClearInfo();
				this.JuanZhouAnim(false);
				this.cor = base.StartCoroutine(this.IeCardAnim());
				return;
			}
		}

		/// <summary>
		/// Waits moveTimer so the masks finish closing. It then shrinks the card to zero and moves
		/// it to traPoint together over 0.3 s, raises cardUpgradeStar and closes the popup.
		/// </summary>
		private IEnumerator IeCardAnim()
		{
			{
				yield return new WaitForSeconds(this.moveTimer);
				Transform traMove;
				traMove = this.uiCtr.transform;
				this.se = DG.Tweening.DOTween.Sequence();
				this.se.Append(traMove.DOScale(0f, 0.3f).SetEase(DG.Tweening.Ease.Linear));
				this.se.Join(traMove.DOMove(this.traPoint.position, 0.3f).SetEase(DG.Tweening.Ease.InCubic));
				yield return new WaitForSeconds(0.3f);
				this.se = null;
				MonoSingleton<QEventSingleton>.Instance.RunEvent(QEventName.cardUpgradeStar);
				this.CloseSelf();
				this.cor = null;
			}
		}

		private void DoAnimInfo()
		{
			{
				this.tw = null;
				this.JuanZhouAnim(true);
				return;
			}
		}

		private void JuanZhouAnim(bool _Show)
		{
			{
				// The locals are captured by the lambdas: the tween writes the width each frame
				// and OnUpdate applies it to the mask.
				float width = _Show ? 0 : this.normalLength;
				float toWidth = _Show ? this.normalLength : 0;
				this.juanZhouQue1 = DG.Tweening.DOTween.Sequence();
				DG.Tweening.Tweener tweener1 = DG.Tweening.DOTween.To(() => width, x => width = x, toWidth, this.moveTimer).SetEase(DG.Tweening.Ease.InCubic).OnUpdate(() =>
				{
					this.SetInfoInfo(width);
				});
				this.juanZhouQue1.Append(tweener1);
				// The explore mask starts betwwnTimer later than the info mask. When the explore
				// block is hidden, its mask is set straight to full width instead.
				if (this.goExplore.activeInHierarchy)
				{
					float width2 = _Show ? 0 : this.normalLength;
					this.juanZhouQue2 = DG.Tweening.DOTween.Sequence();
					DG.Tweening.Tweener tweener2 = DG.Tweening.DOTween.To(() => width2, x => width2 = x, toWidth, this.moveTimer).SetEase(DG.Tweening.Ease.InCubic).OnUpdate(() =>
					{
						this.SetExploreInfo(width2);
					});
					this.juanZhouQue2.AppendInterval(this.betwwnTimer);
					this.juanZhouQue2.Append(tweener2);
				}
				else
				{
					this.SetExploreInfo(this.normalLength);
				}

				return;
			}
		}

		private void SetInfoInfo(float _Width)
		{
			{
				this.rectInfoMask.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _Width);
				return;
			}
		}

		private void SetExploreInfo(float _Width)
		{
			{
				this.rectExploreMask.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _Width);
				return;
			}
		}

		/// <summary>
		/// Loads six frames, yan1 to yan6, and adds a looping frame animator to the next button's
		/// image that advances every 0.12 s.
		/// </summary>
		private void NextAnim()
		{
			{
				Image component;
				component = this.nexTrigger.GetComponent<Image>();
				this.sprs = new List<Sprite>();
				for (int j2 = 1; j2 < 7; ++j2)
				{
					this.sprs.Add(QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, "yan" + j2));
				}

				this.tex = component.gameObject.AddComponent<QTexsCtr>();
				this.tex.SetSave().SetLoop(true);
				this.tex.SetTimer(0.12f);
				this.tex.SetImage(component);
				return;
			}
		}
	}
}
