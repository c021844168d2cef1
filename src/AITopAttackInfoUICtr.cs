/*
 * Shows, above the right-side battle actor, one icon per card in its hand, summing up what each
 * card will do. BattlingStart takes the right actor from DreamBattleMng, places the panel at its
 * first member's skill button and records that local position. After that, EndRound,
 * UpdateCardInfo or PlayCard rebuilds the list of [code, number] pairs with GetListAtk, grows or
 * hides the pooled AttackInfoItem views to match, and raises the panel by 50 units for each extra
 * row of three. Init must run before BattlingStart, because UpdateInfo uses the pool list and the
 * item prefab that Init creates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
	public class AITopAttackInfoUICtr : QUIBase
	{
		/// <summary>
		/// Pool of item views; views past atkList.Count are kept but deactivated, not destroyed.
		/// </summary>
		private List<AttackInfoItem> listUI;

		private GameObject prefab;

		private BattleActorCtr ctr;

		/// <summary>
		/// Rows of three items, as last set by SetHeight; it keeps its previous value when the pair
		/// list is empty.
		/// </summary>
		private int height;

		/// <summary>
		/// Local position recorded in BattlingStart; SetHeight offsets from it, so repeated calls
		/// don't add up.
		/// </summary>
		private Vector3 oldPos;

		/// <summary>
		/// Reused buffer of [code, number] pairs, cleared and refilled by GetListAtk.
		/// </summary>
		private List<int[]> atkList;

		public AITopAttackInfoUICtr()
		{
			this.oldPos = Vector3.zero;
			this.atkList = new List<int[]>();
		}

		public void Init()
		{
			this.listUI = new List<AttackInfoItem>();
			this.prefab = QLoad.LoadGo(eABType.DreamPrefab, "AttackInfoItem");
		}

		public void BattlingStart()
		{
			this.ctr = MonoSingleton<DreamBattleMng>.Instance.Right;
			Vector3 position = this.ctr.GetFirstOne().GetBtnSkill().position;
			base.transform.position = position;
			this.oldPos = base.transform.localPosition;
			this.EndRound();
		}

		public void EndRound()
		{
			this.UpdateCardInfo();
		}

		public int GetActionHeight()
		{
			return this.height;
		}

		private void SetHeight(int _Lenth)
		{
			if (0 < _Lenth)
			{
				Vector3 vector = this.oldPos;
				// This is the ceiling of the count over three: 1 to 3 entries give 1 row and no
				// shift, 4 give 2 rows and +50 in y, and 7 give 3 rows and +100.
				this.height = (_Lenth + 2) / 3;
				vector.y += (float)((this.height - 1) * 50);
				base.transform.localPosition = vector;
			}
		}

		public void UpdateCardInfo()
		{
			this.UpdateInfo();
			this.SetHeight(this.atkList.Count);
		}

		public void PlayCard()
		{
			this.UpdateCardInfo();
			// The list is refreshed before the first view starts its hide tween; while that scale
			// tween runs, later refreshes leave that view's content alone, because ResetState
			// reports it busy.
			this.listUI[0].HideAnim();
		}

		/// <summary>
		/// Builds one pair per hand card with a positive tid. Element 0 comes from the first test
		/// that matches, in order: damage gives 1, addHp gives 3, addExtraHp gives 2, a buff gives
		/// 4 or a debuff 5, a positive DealCardPower101 count gives 6, otherwise 7. Element 1 is
		/// the damage or that count, else 0. A null actor or model gives an empty list.
		/// </summary>
		public static List<int[]> GetListAtk(List<int[]> _List, BattleActorCtr _Actor)
		{
			List<JsonCardModel> list = new List<JsonCardModel>();
			if (null != _Actor && _Actor.Model != null)
			{
				list = _Actor.Model.ListHand;
			}
			if (_List != null)
			{
				_List.Clear();
			}
			else
			{
				_List = new List<int[]>();
			}
			if (0 < list.Count)
			{
				int[] array = null;
				for (int i = 0; i < list.Count; i++)
				{
					array = new int[2];
					JsonCardModel jsonCardModel = list[i];
					if (0 < jsonCardModel.GetTid())
					{
						Dictionary<eCardRightType, List<int>> leftInfo = JsonCardModel.GetLeftInfo(jsonCardModel, _Actor);
						if (jsonCardModel.HaveDamage())
						{
							// A damage card with no damage entry still gets code 1, with number 0,
							// which AttackInfoItem shows as no text.
							int num = leftInfo.ContainsKey(eCardRightType.damage) ? leftInfo[eCardRightType.damage][0] : 0;
							array[0] = 1;
							array[1] = num;
						}
						else
						{
							int info = AITopAttackInfoUICtr.GetInfo(leftInfo, eCardRightType.addHp);
							int info2 = AITopAttackInfoUICtr.GetInfo(leftInfo, eCardRightType.addExtraHp);
							TplBuff tplBuff = DealCardPower10.GetTplBuff(jsonCardModel, _Actor);
							int num = DealCardPower101.GetNum(jsonCardModel);
							if (0 < info)
							{
								array[0] = 3;
							}
							else if (0 < info2)
							{
								array[0] = 2;
							}
							else if (tplBuff != null)
							{
								array[0] = ((tplBuff.isDebuff == 1) ? 5 : 4);
							}
							else if (0 < num)
							{
								array[0] = 6;
								array[1] = num;
							}
							else
							{
								array[0] = 7;
							}
						}
						_List.Add(array);
					}
				}
			}
			return _List;
		}

		/// <summary>
		/// Returns the first value for the type, or 0 when the key is missing or its list is null
		/// or empty.
		/// </summary>
		private static int GetInfo(Dictionary<eCardRightType, List<int>> dic, eCardRightType _Type)
		{
			if (dic.ContainsKey(_Type) && dic[_Type] != null && 0 < dic[_Type].Count)
			{
				return dic[_Type][0];
			}
			return 0;
		}

		private void UpdateInfo()
		{
			// Before BattlingStart there is no actor, so nothing is drawn.
			if (null == this.ctr)
			{
				return;
			}
			this.atkList = AITopAttackInfoUICtr.GetListAtk(this.atkList, this.ctr);
			int count = this.listUI.Count;
			int count2 = this.atkList.Count;
			// New views are added for extra entries, or surplus views are hidden; for example, 5
			// views and 3 entries hide views 3 and 4.
			if (count < count2)
			{
				for (int i = count; i < count2; i++)
				{
					AttackInfoItem component = UnityEngine.Object.Instantiate<GameObject>(this.prefab, base.transform).GetComponent<AttackInfoItem>();
					component.Init();
					this.listUI.Add(component);
				}
			}
			else if (count2 < count)
			{
				for (int j = count2; j < count; j++)
				{
					this.listUI[j].ShowOrHide(false);
				}
			}
			for (int k = 0; k < count2; k++)
			{
				AttackInfoItem attackInfoItem = this.listUI[k];
				// A view still running its hide tween keeps its old content, but it is re-shown
				// anyway.
				bool flag = attackInfoItem.ResetState();
				if (!flag)
				{
					attackInfoItem.UpdateInfo(this.atkList[k]);
				}
				attackInfoItem.ShowOrHide(true);
			}
			(base.transform as RectTransform).ForceRebuildLayoutImmediate();
		}
	}
}
