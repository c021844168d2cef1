/*
 * Popup that offers up to four choices, each shown by a MapSelectItemUICtr, and reports the one
 * picked. The static RealShow methods roll card or equipment ids from their managers, can force
 * the first one, wrap each id in a MapEventSelectData, open this popup through QUISingleton and
 * pass ShowInfo a callback. Clicking an item or Leave closes the popup and invokes that callback
 * with the choice or null. The card and equipment helpers turn that choice into a spawned model or
 * null. Enter hides the fade graphics at once, and AnimEnd fades them in over one second.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
	public class BattleFindCardUICtr : QUIPanel
	{
		/// <summary>
		/// Fixed pool of maxShow views created once in Init; ShowInfo fills the first entries and
		/// hides the rest.
		/// </summary>
		private List<MapSelectItemUICtr> arrayUICtr;

		private List<int> curCards;

		private int maxShow;

		/// <summary>
		/// X position of the item row, indexed by item count minus one: one item sits at 320, two
		/// at 230, three at 120, four at 17.
		/// </summary>
		private int[] posOffest;

		/// <summary>
		/// Local position of the row taken from the prefab; only its x is overwritten.
		/// </summary>
		private Vector3 oldPos;

		private Transform traAllItem;

		private List<Graphic> fades;

		/// <summary>
		/// Callback for the current showing; Enter clears it so an earlier one is not invoked.
		/// </summary>
		private Action<MapEventSelectData> delClick;

		public BattleFindCardUICtr()
		{
			this.arrayUICtr = new List<MapSelectItemUICtr>();
			this.maxShow = 4;
			this.posOffest = new int[] { 320, 230, 120, 17 };
			this.oldPos = Vector3.zero;
		}

		public override void Init()
		{
			base.Init();
			this.traAllItem = base.GetGo("AllItem").transform;
			this.oldPos = this.traAllItem.localPosition;
			GameObject gameObject = QLoad.LoadGo(eABType.DreamPrefab, "MapSelectItemUICtr");
			for (int i = 0; i < this.maxShow; i++)
			{
				MapSelectItemUICtr component = UnityEngine.Object.Instantiate<GameObject>(gameObject, this.traAllItem).GetComponent<MapSelectItemUICtr>();
				component.Init();
				// Every item sends its click through CardUICtrClick.
				component.SetBottomClickinfoNormal(new Action<MapEventSelectData>(this.CardUICtrClick));
				this.arrayUICtr.Add(component);
			}
			base.InitBtnHaveSound("btnLeave", new UnityEngine.Events.UnityAction(this.BtnLeaveClick));
			base.InitBtnHaveSound("btnExtraEquip", new UnityEngine.Events.UnityAction(this.BtnEquipClick));
			base.InitBtnHaveSound("btnExtraCard", new UnityEngine.Events.UnityAction(this.BtnCardClick));
			this.fades = new List<Graphic>();
			Transform tra = base.GetTra("goFade");
			tra.GetGraphics(this.fades);
		}

		public override void AnimEnd()
		{
			base.AnimEnd();
			for (int i = 0; i < this.fades.Count; i++)
			{
				this.fades[i].DOFade(1f, 1f).SetEase(Ease.Linear);
			}
		}

		public override void Enter(params object[] _Arg)
		{
			base.Enter(_Arg);
			this.delClick = null;
			for (int i = 0; i < this.fades.Count; i++)
			{
				// A near-instant fade to zero, so the graphics start hidden and AnimEnd can fade
				// them in.
				this.fades[i].DOFade(0f, 0.01f).SetEase(Ease.Linear);
			}
		}

		/// <summary>
		/// Shows raw card ids and does not set delClick, so a click invokes whatever callback is
		/// already held, which is null after Enter.
		/// </summary>
		public void ShowInfo(List<int> _AllCard)
		{
			this.curCards = _AllCard;
			int count = this.curCards.Count;
			for (int i = 0; i < count; i++)
			{
				this.arrayUICtr[i].ShowInfo(this.curCards[i], null);
			}
			if (count < this.maxShow)
			{
				for (int j = count; j < this.maxShow; j++)
				{
					this.arrayUICtr[j].HideInfo();
				}
			}
			this.UpdateItemPos(count);
		}

		public void ShowInfo(List<MapEventSelectData> _Datas, Action<MapEventSelectData> _DelClick)
		{
			int count = _Datas.Count;
			this.delClick = _DelClick;
			for (int i = 0; i < count; i++)
			{
				this.arrayUICtr[i].ShowInfo(i, _Datas[i], null);
			}
			if (count < this.maxShow)
			{
				for (int j = count; j < this.maxShow; j++)
				{
					this.arrayUICtr[j].HideInfo();
				}
			}
			this.UpdateItemPos(count);
		}

		/// <summary>
		/// Expects the number of shown items, 1 to maxShow, because it indexes posOffest at that
		/// number minus one.
		/// </summary>
		protected void UpdateItemPos(int _Index)
		{
			this.oldPos.x = (float)this.posOffest[_Index - 1];
			this.traAllItem.localPosition = this.oldPos;
		}

		private void CardUICtrClick(MapEventSelectData _Card)
		{
			// Closes first and then reports the choice; a null choice means the player left.
			base.CloseSelf();
			if (this.delClick != null)
			{
				this.delClick(_Card);
			}
		}

		private void BtnLeaveClick()
		{
			this.CardUICtrClick(null);
		}

		/// <summary>
		/// _High, _Random and _HightRange go straight to CardLoadMng.SpawnCardRange, and a _FirstId
		/// other than -1 replaces the first rolled id. The ids are passed to QGuideManager.SeeCards
		/// before the popup opens.
		/// </summary>
		public static void RealShowCardInfo(Action<CardModel> _DelFinsh, bool _High, System.Random _Random = null, int _FirstId = -1, int _Num = 3, float _HightRange = 0f)
		{
			List<int> list = Singleton<CardLoadMng>.Instance.SpawnCardRange(_Num, _High, _Random, 0, _HightRange);
			if (_FirstId != -1)
			{
				list[0] = _FirstId;
			}
			MonoSingleton<QGuideManager>.Instance.SeeCards(list);
			List<MapEventSelectData> list2 = new List<MapEventSelectData>();
			MapEventSelectData mapEventSelectData = null;
			for (int i = 0; i < list.Count; i++)
			{
				mapEventSelectData = new MapEventSelectData().SetEffectType(eMapEventEffectType.ConCard, list[i]);
				list2.Add(mapEventSelectData);
			}
			BattleFindCardUICtr.RealShowTreasureInfo(list2, delegate(MapEventSelectData _Info)
			{
				// Anything but a card choice, including the null from Leave, gives null to
				// _DelFinsh.
				if (_Info != null && _Info.EffectType == eMapEventEffectType.ConCard)
				{
					CardModel obj = Singleton<CardLoadMng>.Instance.SpawnCard(_Info.EffectIdOrPower);
					_DelFinsh.Invoke(obj);
				}
				else
				{
					_DelFinsh.Invoke(null);
				}
			});
		}

		/// <summary>
		/// Same flow as RealShowCardInfo, but for equipment from MapEquipGenMng, and with no guide
		/// notification.
		/// </summary>
		public static void RealShowEquipInfo(Action<EquipModel> _DelFinsh, System.Random _Random = null, int _FirstId = -1, int _Num = 3)
		{
			List<int> list = Singleton<MapEquipGenMng>.Instance.RangeEquip(_Num, _Random);
			if (_FirstId != -1)
			{
				list[0] = _FirstId;
			}
			List<MapEventSelectData> list2 = new List<MapEventSelectData>();
			MapEventSelectData mapEventSelectData = null;
			for (int i = 0; i < list.Count; i++)
			{
				mapEventSelectData = new MapEventSelectData().SetEffectType(eMapEventEffectType.AddEquip, list[i]);
				list2.Add(mapEventSelectData);
			}
			BattleFindCardUICtr.RealShowTreasureInfo(list2, delegate(MapEventSelectData _Info)
			{
				if (_Info != null && _Info.EffectType == eMapEventEffectType.AddEquip)
				{
					EquipModel obj = Singleton<MapEquipGenMng>.Instance.SpawnEquip(_Info.EffectIdOrPower);
					_DelFinsh.Invoke(obj);
				}
				else
				{
					_DelFinsh.Invoke(null);
				}
			});
		}

		public static void RealShowTreasureInfo(List<MapEventSelectData> _Datas, Action<MapEventSelectData> _DelClick)
		{
			// The opened panel is cast to this type and then filled, and the callback is set in
			// ShowInfo.
			BattleFindCardUICtr battleFindCardUICtr = MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.Dream, QUIName_Dream.BattleFindCardUICtr.ToString(), new object[0]) as BattleFindCardUICtr;
			battleFindCardUICtr.ShowInfo(_Datas, _DelClick);
		}

		/// <summary>
		/// Opens the equipment page on top without closing this popup.
		/// </summary>
		private void BtnEquipClick()
		{
			MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.Dream, QUIName_Dream.MapEquipPageUICtr.ToString(), new object[0]);
		}

		private void BtnCardClick()
		{
			MapCardsPageUICtr.Open(eCardPageType.NormalShow, null, 0);
		}
	}
}
