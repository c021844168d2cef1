/*
 * Applies the battle effect of one equipment suit. Each BattleSuitEffectCtr is bound to a suit id
 * and a side. It reads that suit's TplSuit value once and keeps it both as a float and as a
 * truncated int. Trigger stores the current timing and actor, then dispatches through dicDeal to
 * the handler for this suit. Each handler checks that timing and actor before it acts on the
 * side's BattleActorCtr, which DreamBattleMng supplies. Most handlers first call TriggerSuit to
 * float the suit's name over a fighter, then apply their effect.
 */
namespace JiangHu
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using XLua;

	public class BattleSuitEffectCtr
	{
		/// <summary>
		/// Written by Trigger just before dispatch and read by every handler, so handlers only see
		/// correct values when called through Trigger.
		/// </summary>
		private eTimingType timingType = eTimingType.None;

		private eActorType actor;

		public int suitType;

		public bool isLeft;

		/// <summary>
		/// Maps a suit id to its handler. It is built once per instance even though only the entry
		/// for suitType is ever used.
		/// </summary>
		private Dictionary<int, Action<object>> dicDeal;

		private TplSuit suit;

		/// <summary>
		/// Raw suit value from the template. Handlers use it as a multiplier, or cast it to int for
		/// counts.
		/// </summary>
		private float valueFloat;

		/// <summary>
		/// Truncated copy of valueFloat. For example, 2.7 becomes 2 and -1.5 becomes -1.
		/// </summary>
		private int valueInt;

		/// <summary>
		/// The fighter is looked up once, at construction, so later HUD popups from the instance
		/// TriggerSuit stay on that fighter.
		/// </summary>
		private QSpinePeopleCtr people;

		public BattleSuitEffectCtr(int _SuitId, bool _IsLeft, int _Index)
		{
			suitType = _SuitId;
			isLeft = _IsLeft;
			// GetCur reads isLeft, so isLeft must already be assigned here, as it is on the line
			// above.
			people = GetCur().GetPeopleByIndex(_Index);
			suit = TplSuit.GetTpl(suitType);
			valueFloat = suit.value;
			valueInt = (int)valueFloat;
			// Every key is distinct because Dictionary.Add throws on a duplicate. Id 36 has no
			// entry, so Trigger does nothing for that suit; its logic is the static suit36Deal.
			Dictionary<int, Action<object>> dictionary = new Dictionary<int, Action<object>>();
			dictionary.Add(1, suit1Deal);
			dictionary.Add(2, suit2Deal);
			dictionary.Add(3, suit3Deal);
			dictionary.Add(4, suit4Deal);
			dictionary.Add(5, suit5Deal);
			dictionary.Add(6, suit6Deal);
			dictionary.Add(7, suit7Deal);
			dictionary.Add(8, suit8Deal);
			dictionary.Add(9, suit9Deal);
			dictionary.Add(10, suit10Deal);
			dictionary.Add(11, suit11Deal);
			dictionary.Add(12, suit12Deal);
			dictionary.Add(13, suit13Deal);
			dictionary.Add(14, suit14Deal);
			dictionary.Add(15, suit15Deal);
			dictionary.Add(16, suit16Deal);
			dictionary.Add(17, suit17Deal);
			dictionary.Add(18, suit18Deal);
			dictionary.Add(19, suit19Deal);
			dictionary.Add(20, suit20Deal);
			dictionary.Add(21, suit21Deal);
			dictionary.Add(22, suit22Deal);
			dictionary.Add(23, suit23Deal);
			dictionary.Add(24, suit24Deal);
			dictionary.Add(25, suit25Deal);
			dictionary.Add(26, suit26Deal);
			dictionary.Add(27, suit27Deal);
			dictionary.Add(28, suit28Deal);
			dictionary.Add(29, suit29Deal);
			dictionary.Add(30, suit30Deal);
			dictionary.Add(31, suit31Deal);
			dictionary.Add(32, suit32Deal);
			dictionary.Add(33, suit33Deal);
			dictionary.Add(34, suit34Deal);
			dictionary.Add(35, suit35Deal);
			dictionary.Add(37, suit37Deal);
			dictionary.Add(38, suit38Deal);
			dictionary.Add(39, suit39Deal);
			dictionary.Add(40, suit40Deal);
			dictionary.Add(41, suit41Deal);
			dictionary.Add(42, suit42Deal);
			dictionary.Add(43, suit43Deal);
			dictionary.Add(44, suit44Deal);
			dictionary.Add(45, suit45Deal);
			dictionary.Add(46, suit46Deal);
			dictionary.Add(47, suit47Deal);
			dictionary.Add(48, suit48Deal);
			dicDeal = dictionary;
		}

		/// <summary>
		/// An unknown suit id is ignored. A known one runs its handler, which still filters on the
		/// timing and actor just stored.
		/// </summary>
		public void Trigger(eTimingType _TimeType, eActorType _ActorType, object _Info)
		{
			timingType = _TimeType;
			actor = _ActorType;
			if (dicDeal.ContainsKey(suitType))
			{
				dicDeal[suitType](_Info);
			}
		}

		/// <summary>
		/// Builds "name:effect" with the name wrapped by QTool.ChangeStrColor in the given color.
		/// </summary>
		public string GetSuitDesc()
		{
			string text = QTool.ChangeStrColor(suit.name, "#F475BCFF");
			text += ":";
			text += suit.effect;
			return text;
		}

		private BattleActorCtr GetOther()
		{
			return MonoSingleton<DreamBattleMng>.Instance.Right;
		}

		/// <summary>
		/// Shows an icon and number 60 units above the current side's first fighter.
		/// </summary>
		private void ShowHudInfo(eBattleResoultType _Type, int _Num)
		{
			MonoSingleton<QHudTextMng>.Instance.ShowIconInfo(_Type, GetCur().GetFirstOne().transform as RectTransform, _Num, Vector3.up * 60f);
		}

		/// <summary>
		/// Uses the fighter captured at construction rather than looking the side up again.
		/// </summary>
		private void TriggerSuit(int _Index)
		{
			TplSuit tpl = TplSuit.GetTpl(_Index);
			people.ShowHud(tpl.GetName(), Vector3.up * 60f);
		}

		/// <summary>
		/// Static variant for callers without an instance. It resolves the side's first fighter at
		/// call time.
		/// </summary>
		private static void TriggerSuit(bool _Left, int _Index)
		{
			TplSuit tpl = TplSuit.GetTpl(_Index);
			MonoSingleton<DreamBattleMng>.Instance.GetActor(_Left).GetFirstOne().ShowHud(tpl.GetName(), Vector3.up * 60f);
		}

		private void suit1Deal(object _Info)
		{
			if (timingType == eTimingType.RemoveCard && actor == eActorType.Self)
			{
				// The truncating cast means a value of 2.9 runs FindOneCardRange twice.
				int num = (int)valueFloat;
				TriggerSuit(1);
				for (int i = 0; i < num; i++)
				{
					GetCur().FindOneCardRange();
				}
			}
		}

		private void suit2Deal(object _Info)
		{
			if (timingType == eTimingType.NoHandCard && actor == eActorType.Self)
			{
				TriggerSuit(2);
				GetCur().AddHandCardByCount((int)valueFloat, true);
			}
		}

		private void suit3Deal(object _Info)
		{
			if (timingType == eTimingType.GetDamage && actor == eActorType.Self)
			{
				AttackInfo attackInfo = (AttackInfo)_Info;
				// Only positive damage draws cards, so fully blocked hits do nothing.
				if (0 < attackInfo.damage)
				{
					TriggerSuit(3);
					GetCur().AddHandCardByCount((int)valueFloat, true);
				}
			}
		}

		private void suit4Deal(object _Info)
		{
			// Unlike the other handlers, this one checks neither timing nor actor, so it applies
			// SaveHandCard on every Trigger call.
			GetCur().OpSpeicalEffect(eBattleSpecialType.SaveHandCard);
		}

		private void suit5Deal(object _Info)
		{
			if (timingType == eTimingType.GetDamage && actor == eActorType.Self)
			{
				AttackInfo attackInfo = (AttackInfo)_Info;
				if (0 < attackInfo.damage)
				{
					TriggerSuit(5);
					// The product of damage and value goes through QTool.FloatCelling. For
					// example, damage 10 and value 0.3 give 3.0 before that call.
					int num = QTool.FloatCelling((float)attackInfo.damage * valueFloat);
					GetCur().AddExtraHp(num);
				}
			}
		}

		private void suit6Deal(object _Info)
		{
			if (timingType == eTimingType.RoundStart && actor == eActorType.Self)
			{
				TriggerSuit(6);
				// Scales the extra HP already held. With 20 extra HP and value 0.5, 10.0 is passed
				// to FloatCelling and the result is added.
				int num = GetCur().GetExtraHp();
				num = QTool.FloatCelling((float)num * valueFloat);
				GetCur().AddExtraHp(num);
			}
		}

		private void suit7Deal(object _Info)
		{
			if (timingType == eTimingType.BattlingStart && actor == eActorType.Self)
			{
				TriggerSuit(7);
				MonoSingleton<DreamBattleMng>.Instance.PlayerStartSelectCard(eSelectCardType.GiveupAndAdd);
			}
		}

		private void suit8Deal(object _Info)
		{
			if (timingType == eTimingType.BattlingStart && actor == eActorType.Self)
			{
				TriggerSuit(8);
				BuffTool.AddBuffConInfo(isLeft, 300, -1, (int)valueFloat);
			}
		}

		private void suit9Deal(object _Info)
		{
			if (timingType == eTimingType.BattlingStart && actor == eActorType.Self)
			{
				TriggerSuit(9);
				GetCur().AddHandCardByCount((int)valueFloat, true);
			}
		}

		private void suit10Deal(object _Info)
		{
			if (timingType == eTimingType.BattlingWin && actor == eActorType.Self)
			{
				TriggerSuit(10);
				// The amount comes from MaxHp. AddCurHp returns the figure shown in the popup.
				int num = QTool.FloatCelling(valueFloat * (float)GetCur().Model.MaxHp);
				num = GetCur().AddCurHp(num, false, false);
				MonoSingleton<QMoveInfoMng>.Instance.ShowInfoByColor(eMapEventEffectType.CurHp, num, "#DF9C1BFF");
			}
		}

		private void suit11Deal(object _Info)
		{
			if (timingType == eTimingType.BattlingStart && actor == eActorType.Self)
			{
				TriggerSuit(11);
				// Passes !isLeft, so the buff goes to the opposing side.
				BuffTool.AddBuffPower(1000, !isLeft, valueInt);
			}
		}

		private void suit12Deal(object _Info)
		{
			if (timingType == eTimingType.GiveupCard && actor == eActorType.Self)
			{
				TriggerSuit(12);
				GetCur().AddExtraHp(valueInt);
			}
		}

		private void suit13Deal(object _Info)
		{
			// No actor check here. It fires on any PlayCardEnd once the current side's play count
			// equals valueInt exactly.
			if (timingType == eTimingType.PlayCardEnd)
			{
				int playCountByType = GetCur().GetPlayCountByType(ePowerArea.Cur, 0);
				if (playCountByType == valueInt)
				{
					TriggerSuit(13);
					GetCur().OpSpeicalEffect(eBattleSpecialType.NextNoUse);
				}
			}
		}

		private void suit14Deal(object _Info)
		{
			if (timingType == eTimingType.BattlingStart && actor == eActorType.Self)
			{
				TriggerSuit(14);
				int extraHp = QTool.FloatCelling(valueFloat * (float)GetCur().Model.MaxHp);
				GetCur().AddExtraHp(extraHp);
			}
		}

		private void suit15Deal(object _Info)
		{
			// Fires when the other side takes positive damage, and heals the current side by a
			// share of that damage.
			if (timingType == eTimingType.GetDamage && actor == eActorType.Other)
			{
				AttackInfo attackInfo = (AttackInfo)_Info;
				if (0 < attackInfo.damage)
				{
					TriggerSuit(15);
					int num = QTool.FloatCelling(valueFloat * (float)attackInfo.damage);
					GetCur().AddCurHp(num, false, true);
				}
			}
		}

		private void suit16Deal(object _Info)
		{
			if (timingType == eTimingType.GetBuff && actor == eActorType.Other)
			{
				// Expects _Info to be a Buff. It only adds stacks when the buff's type is 9.
				Buff buff = _Info as Buff;
				if (buff.GetBuffType() == 9)
				{
					TriggerSuit(16);
					buff.AddStack(valueInt);
				}
			}
		}

		private void suit17Deal(object _Info)
		{
			if (timingType == eTimingType.RoundStart && actor == eActorType.Self)
			{
				TriggerSuit(17);
				GetCur().AddHandCardByCount(valueInt, true);
			}
		}

		private void suit18Deal(object _Info)
		{
			if (timingType == eTimingType.RoundEnd && actor == eActorType.Self)
			{
				int listHandCount = GetCur().GetListHandCount();
				TriggerSuit(18);
				// An empty hand triggers OpAtk(1) and a popup. Otherwise the whole hand is
				// discarded.
				if (listHandCount < 1)
				{
					GetCur().OpAtk(1);
					ShowHudInfo(eBattleResoultType.Atk, valueInt);
				}
				else
				{
					GetCur().DelAllHandCard();
				}
			}
		}

		private void suit19Deal(object _Info)
		{
			if (timingType == eTimingType.GetBuff && actor == eActorType.Other)
			{
				Buff buff = _Info as Buff;
				if (buff.GetBuffType() == 11)
				{
					TriggerSuit(19);
					buff.AddStack(valueInt);
				}
			}
		}

		private void suit20Deal(object _Info)
		{
			if (timingType == eTimingType.BattlingStart && actor == eActorType.Self)
			{
				TriggerSuit(20);
				// Uses card id 10 with valueInt as the count.
				GetCur().FindHandCardById(10, valueInt);
			}
		}

		private void suit21Deal(object _Info)
		{
			if (timingType == eTimingType.GetBuff && actor == eActorType.Other)
			{
				Buff buff = _Info as Buff;
				if (buff.GetBuffType() == 10)
				{
					TriggerSuit(21);
					buff.AddStack(valueInt);
				}
			}
		}

		private void suit22Deal(object _Info)
		{
			if (timingType == eTimingType.PlayCardStart && actor == eActorType.Self)
			{
				CardModel cardModel = _Info as CardModel;
				// The original must carry BoningUp and must not already carry NeedRemove.
				if (cardModel != null && cardModel.HaveBattlingSpeicalEffect(eCardSpeicalType.BoningUp) && !cardModel.HaveBattlingSpeicalEffect(eCardSpeicalType.NeedRemove))
				{
					TriggerSuit(22);
					// The copy is marked NeedRemove before it is played. When the copy's own
					// PlayCardStart arrives, it fails the check above, so the copy is not
					// duplicated again.
					JsonCardModel jsonCardModel = Singleton<CardLoadMng>.Instance.CopyOneCard(cardModel);
					jsonCardModel.OpBattlingSpeicalEffect(eCardSpeicalType.NeedRemove);
					MonoSingleton<DreamBattleMng>.Instance.PlayCard(GetCur(), jsonCardModel, false);
				}
			}
		}

		private void suit23Deal(object _Info)
		{
			if (timingType == eTimingType.AddHandCard && actor == eActorType.Self)
			{
				CardModel cardModel = _Info as CardModel;
				// HaveIsRemove blocks this suit whenever the side has the IsRemoveType special
				// effect.
				if (cardModel != null && cardModel.IsBelongType(6) && !HaveIsRemove())
				{
					TriggerSuit(23);
					BuffTool.AddBuffPower(TplBuff.DoublePlaye, isLeft, valueInt);
				}
			}
		}

		private void suit24Deal(object _Info)
		{
			if (timingType == eTimingType.PlayDamage && actor == eActorType.Self)
			{
				TriggerSuit(24);
				// Targets whichever actor DreamBattleMng pairs against the current one, rather
				// than a fixed side.
				BattleActorCtr otherCtr = MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(GetCur());
				BuffTool.AddBuffPower(900, otherCtr, valueInt);
			}
		}

		private void suit25Deal(object _Info)
		{
			if (timingType == eTimingType.BattlingStart && actor == eActorType.Self)
			{
				TriggerSuit(25);
				BuffTool.AddBuffPower(TplBuff.Dodge, isLeft, valueInt);
			}
		}

		private void suit26Deal(object _Info)
		{
			if (timingType == eTimingType.Shuffle && actor == eActorType.Self)
			{
				TriggerSuit(26);
				// The popup shows valueInt while OpLan is called with 4.
				GetCur().OpLan(4);
				ShowHudInfo(eBattleResoultType.Ap, valueInt);
			}
		}

		private void suit27Deal(object _Info)
		{
			if (timingType == eTimingType.BattlingStart && actor == eActorType.Self)
			{
				TriggerSuit(27);
				// Ice goes to the opposing side at battle start.
				BuffTool.AddBuffPower(TplBuff.Ice, !isLeft, valueInt);
			}
		}

		private void suit28Deal(object _Info)
		{
			if (timingType == eTimingType.RoundEnd && actor == eActorType.Self)
			{
				TriggerSuit(28);
				int listHandCount = GetCur().GetListHandCount();
				// Hand size times value. For example, 3 cards and value 2 give 6 extra HP.
				GetCur().AddExtraHp(listHandCount * valueInt);
			}
		}

		private void suit29Deal(object _Info)
		{
			if (timingType == eTimingType.GetBuff && actor == eActorType.Other)
			{
				Buff buff = _Info as Buff;
				if (buff.GetBuffType() == 10)
				{
					TriggerSuit(29);
					// Copies the received buff's current stack count onto the opponent as Ice.
					BuffTool.AddBuffPower(TplBuff.Ice, !isLeft, buff.GetStack());
				}
			}
		}

		private void suit30Deal(object _Info)
		{
			if (timingType == eTimingType.Shuffle && actor == eActorType.Self)
			{
				TriggerSuit(30);
				// Size of the Giveup pool times valueInt. For example, 5 cards and value 3 give 15
				// extra HP.
				int poolCardCount = GetCur().GetPoolCardCount(eCardPoolType.Giveup);
				poolCardCount *= valueInt;
				GetCur().AddExtraHp(poolCardCount);
			}
		}

		private void suit31Deal(object _Info)
		{
			if (timingType == eTimingType.Dodge && actor == eActorType.Self)
			{
				TriggerSuit(31);
				GetCur().AddHandCardByCount(valueInt, true);
			}
		}

		private void suit32Deal(object _Info)
		{
			if (timingType == eTimingType.GetBuff && actor == eActorType.Other)
			{
				Buff buff = _Info as Buff;
				if (buff.GetBuffType() == 11)
				{
					TriggerSuit(32);
					// Copies the received type-11 buff's stack count onto the opponent as Fire.
					BuffTool.AddBuffPower(TplBuff.Fire, !isLeft, buff.GetStack());
				}
			}
		}

		private void suit33Deal(object _Info)
		{
			// Runs on either of two timings, so a BoningUp card upgrades when it is found or when
			// it is added to the hand.
			if ((timingType == eTimingType.FindOneCard || timingType == eTimingType.AddHandCard) && actor == eActorType.Self)
			{
				CardModel cardModel = _Info as CardModel;
				if (cardModel != null && cardModel.HaveBattlingSpeicalEffect(eCardSpeicalType.BoningUp))
				{
					TriggerSuit(33);
					cardModel.UpgradeLevel();
				}
			}
		}

		private void suit34Deal(object _Info)
		{
			if (timingType == eTimingType.PlayCardEnd && actor == eActorType.Self)
			{
				// Counts how many times each card id was played this turn.
				List<int> playCards = GetCur().GetPlayCards(ePowerArea.Cur);
				Dictionary<int, int> dictionary = new Dictionary<int, int>();
				for (int i = 0; i < playCards.Count; i++)
				{
					int num = playCards[i];
					if (!dictionary.ContainsKey(num))
					{
						dictionary.Add(num, 0);
					}
					// For example, plays [5, 5, 7] give {5: 2, 7: 1}. With value 2, card 5 is
					// fetched twice.
					dictionary[num]++;
				}
				foreach (KeyValuePair<int, int> item in dictionary)
				{
					if (item.Value == valueInt)
					{
						TriggerSuit(34);
						GetCur().FindHandCardById(item.Key, valueInt);
						// Stops after the first matching id in enumeration order, so only one card
						// id is rewarded per call.
						break;
					}
				}
			}
		}

		private void suit35Deal(object _Info)
		{
			if (timingType == eTimingType.PlayCardEnd && actor == eActorType.Self)
			{
				CardModel cardModel = _Info as CardModel;
				// Replays the same card, without the extra flag, when it has number type 34.
				if (cardModel != null && cardModel.HaveNumType(34))
				{
					TriggerSuit(35);
					cardModel.PlayCard(false);
				}
			}
		}

		/// <summary>
		/// Static hook that returns a possibly reduced power. It only applies to the left side when
		/// the player has suit 36 equipped.
		/// </summary>
		public static int suit36Deal(bool _IsLeft, int _Power)
		{
			int result = _Power;
			if (_IsLeft && Singleton<DreamPlayerMng>.Instance.HaveEquipSuit(36))
			{
				// Integer division rounds toward zero, so 7 becomes 3 and 1 becomes 0.
				result = _Power / 2;
				TriggerSuit(_IsLeft, 36);
			}
			return result;
		}

		private void suit37Deal(object _Info)
		{
			if (timingType == eTimingType.PlayCardStart && actor == eActorType.Self)
			{
				CardModel cardModel = _Info as CardModel;
				if (cardModel != null && cardModel.IsBelongType(5) && !HaveIsRemove())
				{
					TriggerSuit(37);
					cardModel.OpZhaoHuanRound(valueInt);
				}
			}
		}

		private void suit38Deal(object _Info)
		{
			// Also requires CurHpLesstham(0.5f) on the model. OpLan is called with 2 while the
			// popup shows valueInt.
			if (timingType == eTimingType.RoundStart && actor == eActorType.Self && GetCur().Model.CurHpLesstham(0.5f))
			{
				GetCur().OpLan(2);
				TriggerSuit(38);
				ShowHudInfo(eBattleResoultType.Ap, valueInt);
			}
		}

		private void suit39Deal(object _Info)
		{
			if (timingType == eTimingType.RemoveCard && actor == eActorType.Self)
			{
				TriggerSuit(39);
				GetCur().AddHandCardByCount(valueInt, true);
			}
		}

		private void suit40Deal(object _Info)
		{
			// Same heal as suit 10, but only on a win while CurHpLesstham(0.5f) holds.
			if (timingType == eTimingType.BattlingWin && actor == eActorType.Self && GetCur().Model.CurHpLesstham(0.5f))
			{
				TriggerSuit(40);
				int num = QTool.FloatCelling(valueFloat * (float)GetCur().Model.MaxHp);
				num = GetCur().AddCurHp(num, false, false);
				MonoSingleton<QMoveInfoMng>.Instance.ShowInfoByColor(eMapEventEffectType.CurHp, num, "#DF9C1BFF");
			}
		}

		private void suit41Deal(object _Info)
		{
			if (actor == eActorType.Self && timingType == eTimingType.BattlingStart)
			{
				TriggerSuit(41);
				GetCur().OpSpeicalEffect(eBattleSpecialType.NoIce);
			}
		}

		private void suit42Deal(object _Info)
		{
			if (timingType == eTimingType.PlayCardEnd && actor == eActorType.Self)
			{
				CardModel cardModel = _Info as CardModel;
				if (cardModel != null && cardModel.IsBelongType(5) && !HaveIsRemove())
				{
					TriggerSuit(42);
					GetCur().AddHandCardByCount(valueInt, true);
				}
			}
		}

		private void suit43Deal(object _Info)
		{
			if (timingType == eTimingType.RoundStart && actor == eActorType.Self)
			{
				// Each removal is stored before the test, so all three buff types are always
				// reduced. The suit name only shows if at least one removal reports success.
				bool flag = GetCur().RemoveBuffByType(9, valueInt);
				bool flag2 = GetCur().RemoveBuffByType(10, valueInt);
				bool flag3 = GetCur().RemoveBuffByType(11, valueInt);
				if (flag || flag2 || flag3)
				{
					TriggerSuit(43);
				}
			}
		}

		private void suit44Deal(object _Info)
		{
			if (timingType == eTimingType.BattlingStart && actor == eActorType.Self)
			{
				TriggerSuit(44);
				BuffTool.AddBuffConInfo(isLeft, 800, -1, valueInt);
			}
		}

		private void suit45Deal(object _Info)
		{
			if (actor == eActorType.Self && timingType == eTimingType.BattlingStart)
			{
				TriggerSuit(45);
				GetCur().OpSpeicalEffect(eBattleSpecialType.NoFire);
			}
		}

		private void suit46Deal(object _Info)
		{
			if (actor == eActorType.Self && timingType == eTimingType.BattlingStart)
			{
				TriggerSuit(46);
				GetCur().OpSpeicalEffect(eBattleSpecialType.ThoseDouble);
			}
		}

		private void suit47Deal(object _Info)
		{
			if (timingType == eTimingType.PlayCardStart && actor == eActorType.Self)
			{
				// The suit name shows only when the removal reports success.
				bool flag = GetCur().RemoveBuffByType(9, valueInt);
				if (flag)
				{
					TriggerSuit(47);
				}
			}
		}

		private void suit48Deal(object _Info)
		{
			if (timingType == eTimingType.BattlingStart && actor == eActorType.Self)
			{
				TriggerSuit(48);
				// Same effect as suit 13, but granted once at battle start with no play-count
				// condition.
				GetCur().OpSpeicalEffect(eBattleSpecialType.NextNoUse);
			}
		}

		protected BattleActorCtr GetCur()
		{
			// Resolved anew on every call, so handlers act on whatever actor DreamBattleMng holds
			// for this side at that moment.
			return MonoSingleton<DreamBattleMng>.Instance.GetActor(isLeft);
		}

		private bool HaveIsRemove()
		{
			// Shared gate for suits 23, 37 and 42.
			return GetCur().HaveSpeicalEffect(eBattleSpecialType.IsRemoveType);
		}
	}
}
