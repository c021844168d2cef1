/*
 * Tracks the lasting effects held by one side of a battle and sends timing events to them:
 * summoned pets, formation effects, counter cards and buffs. TriggerInfo passes each event to the
 * buffs first, then to pets, formations and counters, and each of these is filtered by actor type.
 * Buff removal is deferred: buffs are queued in listRemoveBuff, GetBuffs and BuffTrigger skip
 * queued buffs, and only BuffTrigger drops them from listBuff. Init must run before any other
 * method, because it creates the collections. Every change is reported to the battle UI for the
 * side chosen by isLeft.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace JiangHu {
  public class BACTriggerCtr : MonoBehaviour {
    /// <summary>
    /// Picks the side, both for the battle UI calls and for the actor returned by GetActor.
    /// </summary>
    private bool isLeft;

    /// <summary>
    /// Keyed by the summon card tid. A removed pet leaves its key with a null value, so every
    /// reader skips null entries. The same holds for dicZhenFa and dicFanZhi.
    /// </summary>
    private Dictionary<int, BattlePetCtr> dicPet;

    private Dictionary<int, BattleZhenFaCtr> dicZhenFa;

    private Dictionary<int, BattleFanZhiCtr> dicFanZhi;

    private List<Buff> listBuff;

    /// <summary>
    /// Buffs waiting to be removed. They stay in listBuff until the end of the next BuffTrigger.
    /// </summary>
    private List<Buff> listRemoveBuff;

    private List<int> listIndex;

    /// <summary>
    /// One list reused by every GetBuffs call and cleared at its start.
    /// </summary>
    private List<Buff> buffList;

    public BACTriggerCtr() {
      buffList = new List<Buff>();
    }

    public void Init(bool _IsLeft) {
      isLeft = _IsLeft;
      dicPet = new Dictionary<int, BattlePetCtr>();
      dicZhenFa = new Dictionary<int, BattleZhenFaCtr>();
      dicFanZhi = new Dictionary<int, BattleFanZhiCtr>();
      listBuff = new List<Buff>();
      listRemoveBuff = new List<Buff>();
    }

    /// <summary>
    /// Pets are ended before their dictionary is cleared, so each live pet can release its own
    /// resources.
    /// </summary>
    public void End() {
      dicZhenFa.Clear();
      dicFanZhi.Clear();
      listBuff.Clear();
      listRemoveBuff.Clear();
      foreach (int key in dicPet.Keys) {
        if(dicPet[key] != null) {
          dicPet[key].End();
        }
      }
      dicPet.Clear();
    }

    public void Dead() {
      foreach (int key in dicPet.Keys) {
        if(dicPet[key] != null) {
          dicPet[key].Dead();
        }
      }
    }

    /// <summary>
    /// The order is fixed: buffs react to the event before pets, formations and counters do.
    /// </summary>
    public void TriggerInfo(eTimingType _TimeType, eActorType _ActorType = eActorType.Self, object _Info = null,
                            bool _IsContinu = true) {
      BuffTrigger(_TimeType, _ActorType, _Info);
      PetTrigger(_TimeType, _ActorType, _Info);
      ZhenFaTrigger(_TimeType, _ActorType, _Info);
      FanZhiTrigger(_TimeType, _ActorType, _Info);
    }

    /// <summary>
    /// Lifetime is the template's round count for the card's star plus the card's extra summon
    /// rounds. For example, 3 + 1 gives 4 rounds. A second copy of a pet already on the field adds
    /// those rounds to it instead of spawning a new pet.
    /// </summary>
    public void AddPet(JsonCardModel _CarInfo) {
      var tid = _CarInfo.GetTid();
      if(!dicPet.ContainsKey(tid))
        dicPet.Add(tid, null);
      var tplCardSummon =
          (TplCardSummon)MonoSingleton<TplTool>.Instance.GetTplData(eTplType.SummonCard, tid);
      var num = tplCardSummon.GetRealRound(_CarInfo.GetStar()) + _CarInfo.GetZhaoHuanRound();
      if(dicPet[tid] != null) {
        dicPet[tid].AddRoundCount(num);
        UpdateTopCard();
        return;
      }
      var count = getPetList().Count;
      // At most three live pets. Further summons are dropped, although the null key added above
      // remains.
      if(count >= 3)
        return;
      var tpl = TplHero.GetTpl(tplCardSummon.id);
      var peopleAnimObj = MonoSingleton<QSpineMng>.Instance.GetPeopleAnimObj(tpl, false, true, false);
      var battlePetCtr = peopleAnimObj.gameObject.AddComponent<BattlePetCtr>();
      peopleAnimObj.SetClick(battlePetCtr.BtnPetDesc);
      // Takes the lowest free slot among 0, 1 and 2.
      var suitPetIndex = getSuitPetIndex();
      battlePetCtr.Init(isLeft, peopleAnimObj, _CarInfo.GetStar(), tplCardSummon, num, _CarInfo.GetHaveLevel(),
                        suitPetIndex);
      dicPet[tid] = battlePetCtr;
      AddTopCardAnim(battlePetCtr);
    }

    public void RemovePet(int _Index, int _Id) {
      dicPet[_Id] = null;
      UpdateTopCard();
    }

    /// <summary>
    /// A formation already in play gains _Num extra rounds. Otherwise a new controller is bound to
    /// this side's actor.
    /// </summary>
    public void AddZhenFa(TplCardFormation summon, int _Star, int _Num) {
      var id = summon.id;
      if(!dicZhenFa.ContainsKey(id))
        dicZhenFa.Add(id, null);
      if(dicZhenFa[id] != null) {
        dicZhenFa[id].AddRoundCount(_Num);
        UpdateTopCard();
        return;
      }
      var battleZhenFaCtr = new BattleZhenFaCtr();
      battleZhenFaCtr.Init(GetActor(), _Star, summon, _Num);
      dicZhenFa[id] = battleZhenFaCtr;
      AddTopCardAnim(battleZhenFaCtr);
    }

    public void RemoveZhenFa(int _Id) {
      dicZhenFa[_Id] = null;
    }

    /// <summary>
    /// The GetBuff event reaches the actor before the buff is merged or stored.
    /// </summary>
    public void AddBuff(Buff _Buff) {
      var buffType = _Buff.GetBuffType();
      GetActor().TriggerInfo(eTimingType.GetBuff, eActorType.Self, _Buff, true);
      var buff = GetBuffs(buffType);
      var flag = false;
      // The buff merges into the first existing buff of the same type that accepts it. If none
      // accepts it, the buff is stored as a new entry. The true or false passed to the UI tells
      // these two cases apart.
      for(var i = 0; i < buff.Count; i++)
        if(buff[i].CanAdd(_Buff)) {
          buff[i].AddBuff(_Buff);
          flag = true;
          break;
        }
      if(!flag) {
        listBuff.Add(_Buff);
        AddTopBuffInfo(_Buff, true);
        return;
      }
      AddTopBuffInfo(_Buff, false);
    }

    /// <summary>
    /// Only queues the buff. GetBuffs ignores it at once, and listBuff drops it at the end of the
    /// next BuffTrigger.
    /// </summary>
    public void RemoveBuff(Buff _Buff) {
      listRemoveBuff.Add(_Buff);
      UpdateTopBuffInfo();
    }

    public void AddFanZhi(JsonCardModel _Card) {
      var tid = _Card.GetTid();
      if(!dicFanZhi.ContainsKey(tid))
        dicFanZhi.Add(tid, null);
      // A counter card whose tid is already active is ignored. Unlike pets and formations, it
      // gains no extra rounds.
      if(dicFanZhi[tid] != null)
        return;
      var tplCardCounter =
          (TplCardCounter)MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CounterCard, tid);
      var battleFanZhiCtr = new BattleFanZhiCtr();
      battleFanZhiCtr.Init(isLeft, _Card.GetStar(), tplCardCounter);
      dicFanZhi[tid] = battleFanZhiCtr;
      AddTopCardAnim(_Card);
    }

    public void RemoveFanZhi() {
      dicFanZhi.Clear();
      UpdateTopCard();
    }

    public void RangeKillPet() {
      var petList = getPetList();
      var count = petList.Count;
      if(0 >= count)
        return;
      // Random.Range with integer bounds excludes the upper bound, so any live pet can be chosen.
      var battlePetCtr = dicPet[petList[UnityEngine.Random.Range(0, petList.Count)]];
      battlePetCtr.RemoveSelf();
      UpdateTopCard();
    }

    public void RangeKillZhenFa() {
      var zhenFaZount = getZhenFaZount();
      var count = zhenFaZount.Count;
      if(0 >= count)
        return;
      var battleZhenFaCtr = dicZhenFa[zhenFaZount[UnityEngine.Random.Range(0, zhenFaZount.Count)]];
      battleZhenFaCtr.RemoveSelf();
      UpdateTopCard();
    }

    public List<int> getPetList() {
      var list = new List<int>();
      foreach (var keyValuePair in dicPet)
        if(keyValuePair.Value != null)
          list.Add(keyValuePair.Key);
      return list;
    }

    public void PetTrigger(eTimingType _TimeType, eActorType _ActorType, object _Info) {
      // Keys are copied first, so the loop does not enumerate the dictionary itself while pet
      // handlers run. Pets whose timing target differs from _ActorType are skipped.
      if(0 < dicPet.Count) {
        var list = new List<int>(dicPet.Keys);
        for(var i = 0; i < list.Count; i++) {
          var battlePetCtr = dicPet[list[i]];
          if(battlePetCtr != null && battlePetCtr.TimingTarget() == _ActorType)
            battlePetCtr.TriggerInfo(_TimeType, _Info);
        }
      }
    }

    public void ZhenFaTrigger(eTimingType _TimeType, eActorType _ActorType, object _Info) {
      if(0 < dicZhenFa.Count) {
        var list = new List<int>(dicZhenFa.Keys);
        for(var i = 0; i < list.Count; i++) {
          var battleZhenFaCtr = dicZhenFa[list[i]];
          if(battleZhenFaCtr != null && battleZhenFaCtr.TimingTarget() == _ActorType)
            battleZhenFaCtr.TriggerInfo(_TimeType, _Info);
        }
      }
    }

    public void FanZhiTrigger(eTimingType _TimeType, eActorType _ActorType, object _Info) {
      var list = new List<int>(dicFanZhi.Keys);
      for(var i = 0; i < list.Count; i++) {
        var battleFanZhiCtr = dicFanZhi[list[i]];
        if(battleFanZhiCtr != null && battleFanZhiCtr.GetActorType() == _ActorType)
          battleFanZhiCtr.TriggerInfo(_TimeType, _Info);
      }
    }

    /// <summary>
    /// Removes each occupied slot from 0, 1 and 2 and returns the first slot left. For example,
    /// pets at 0 and 2 give 1. When all three are taken it returns 0.
    /// </summary>
    private int getSuitPetIndex() {
      listIndex = new List<int> { 0, 1, 2 };
      foreach (var battlePetCtr in dicPet.Values)
        if(battlePetCtr != null) {
          var index = battlePetCtr.GetIndex();
          if(listIndex.Contains(index))
            listIndex.Remove(index);
        }
      var count = listIndex.Count;
      if(0 >= count)
        return 0;
      return listIndex[0];
    }

    private List<int> getZhenFaZount() {
      var list = new List<int>();
      foreach (var keyValuePair in dicZhenFa)
        if(keyValuePair.Value != null)
          list.Add(keyValuePair.Key);
      return list;
    }

    public void PetAddRound(int _Count) {
      foreach (var keyValuePair in dicPet)
        if(keyValuePair.Value != null)
          dicPet[keyValuePair.Key].AddRoundCount(_Count);
      // The count includes keys whose value is null, so the UI refreshes once any pet has ever
      // been added.
      if(0 >= dicPet.Count)
        return;
      UpdateTopCard();
    }

    /// <summary>
    /// Collects the live controllers in this order: formations, then counters, then pets.
    /// </summary>
    public List<IOtherCard> GetTriggerIds() {
      var list = new List<IOtherCard>();
      foreach (var keyValuePair in dicZhenFa)
        if(keyValuePair.Value != null)
          list.Add(dicZhenFa[keyValuePair.Key]);
      foreach (var keyValuePair2 in dicFanZhi)
        if(keyValuePair2.Value != null)
          list.Add(dicFanZhi[keyValuePair2.Key]);
      foreach (var keyValuePair3 in dicPet)
        if(keyValuePair3.Value != null)
          list.Add(dicPet[keyValuePair3.Key]);
      return list;
    }

    /// <summary>
    /// Queues every current buff for removal. Because listBuff is emptied, BuffTrigger has nothing
    /// left to trigger until new buffs arrive.
    /// </summary>
    public void ClearInfo() {
      listRemoveBuff.AddRange(listBuff);
      listBuff.Clear();
      UpdateTopBuffInfo();
    }

    /// <summary>
    /// Reduces the stacks of every matching buff by _Stack and returns whether any matched. Buffs
    /// that reach zero stacks disappear from later GetBuffs results.
    /// </summary>
    public bool RemoveBuff(int _Type, int _Stack) {
      var buffs = GetBuffs(_Type);
      if(0 < buffs.Count)
        for(var i = 0; i < buffs.Count; i++)
          buffs[i].CutStackCount(_Stack);
      return 0 < buffs.Count;
    }

    public void DealBuff(int _Type) {
      var buffs = GetBuffs(_Type);
      if(0 >= buffs.Count)
        return;
      for(var i = 0; i < buffs.Count; i++)
        buffs[i].DealBuff();
    }

    /// <summary>
    /// Each type-5 buff is asked in turn, and the answer from the last one wins. With no such buff
    /// the result is None.
    /// </summary>
    public eHurtType GetHurtChangeBuff(bool _Calcul) {
      var result = eHurtType.None;
      var buffs = GetBuffs(5);
      for(var i = 0; i < buffs.Count; i++) {
        var buff = buffs[i] as Buff5;
        result = buff.GetHurtType(_Calcul);
      }
      return result;
    }

    /// <summary>
    /// Reads the stack of the first matching buff only. It returns 0 when there is none.
    /// </summary>
    public int GetBuffStack(int _BuffId) {
      var result = 0;
      var buffs = GetBuffs(_BuffId);
      if(buffs != null && 0 < buffs.Count)
        result = buffs[0].GetStack();
      return result;
    }

    public bool IsHaveBuff(int _BuffType) {
      return 0 < GetBuffs(_BuffType).Count;
    }

    /// <summary>
    /// -1 selects every type. Queued removals and zero-stack buffs are always left out. Callers
    /// must finish using the result before calling again, because the same list is cleared each
    /// time.
    /// </summary>
    public List<Buff> GetBuffs(int _BuffType = -1) {
      buffList.Clear();
      var count = listBuff.Count;
      if(0 >= count)
        return buffList;
      for(var i = 0; i < count; i++) {
        var flag = false;
        var buff = listBuff[i];
        if(!listRemoveBuff.Contains(buff) && 0 != buff.GetStack())
          if(buff.GetBuffType() == _BuffType || _BuffType == -1)
            flag = true;
        if(flag)
          buffList.Add(buff);
      }
      return buffList;
    }

    /// <summary>
    /// Sums the current value of each matching buff, for example 10 + 5 = 15. With no match it
    /// returns 0.
    /// </summary>
    public float GetBuffNowValue(int _BuffType, bool _Calcul) {
      var result = 0f;
      var buffs = GetBuffs(_BuffType);
      for(var i = 0; i < buffs.Count; i++)
        result += buffs[i].GetNowValue(_Calcul);
      return result;
    }

    public void BuffTrigger(eTimingType _TimeType, eActorType _ActorType = eActorType.Self, object _Info = null) {
      // The count is taken once, so buffs added to listBuff during the loop are not triggered in
      // this pass.
      var count = listBuff.Count;
      if(0 >= count)
        return;
      for(var i = 0; i < count; i++) {
        var buff = listBuff[i];
        if(listRemoveBuff.Contains(buff))
          continue;
        // Round start, round end and added hand cards reach buffs only for this side's own events.
        // Card play goes to SelfPlayCard or OtherPlayCard, and the isStart flag tells start from
        // end.
        switch(_TimeType) {
          case eTimingType.RoundStart:
            if(_ActorType == eActorType.Self)
              buff.StartRound();
            break;
          case eTimingType.RoundEnd:
            if(_ActorType == eActorType.Self)
              buff.EndRound();
            break;
          case eTimingType.PlayCardStart:
          case eTimingType.PlayCardEnd:
            var card = _Info as CardModel;
            var isStart = _TimeType == eTimingType.PlayCardStart;
            if(_ActorType == eActorType.Self)
              buff.SelfPlayCard(card, isStart);
            else if(_ActorType == eActorType.Other)
              buff.OtherPlayCard(card, isStart);
            break;
          case eTimingType.AddHandCard:
            if(_ActorType == eActorType.Self)
              buff.AddHandCard(_Info as CardModel);
            break;
        }
      }
      // Queued buffs are removed only after the loop, so listBuff is not changed while it is being
      // indexed.
      count = listRemoveBuff.Count;
      for(var j = 0; j < count; j++)
        listBuff.Remove(listRemoveBuff[j]);
    }

    /// <summary>
    /// Counter cards play a card animation on the UI.
    /// </summary>
    private void AddTopCardAnim(JsonCardModel _Card) {
      MonoSingleton<DreamBattleMng>.Instance.UICtr.AddTopBuffCardAnim(isLeft, _Card);
    }

    /// <summary>
    /// Pet and formation controllers only refresh the card strip.
    /// </summary>
    private void AddTopCardAnim(IOtherCard _Card) {
      UpdateTopCard();
    }

    private void UpdateTopCard() {
      MonoSingleton<DreamBattleMng>.Instance.UICtr.UpdateTopBuffCard(isLeft);
    }

    private void AddTopBuffInfo(Buff _Buff, bool _Real) {
      MonoSingleton<DreamBattleMng>.Instance.UICtr.AddTopBuffInfo(isLeft, _Buff, _Real);
    }

    private void UpdateTopBuffInfo() {
      MonoSingleton<DreamBattleMng>.Instance.UICtr.UpdateTopBuffInfo(isLeft);
    }

    private BattleActorCtr GetActor() {
      return MonoSingleton<DreamBattleMng>.Instance.GetActor(isLeft);
    }
  }
}
