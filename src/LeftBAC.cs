/*
 * Player-side battle actor on BattleActorCtr, adding rules fed by the map, the player data and the
 * tutorial guide. At battle start it builds suit-effect controllers from each hero's equipped
 * items, and SuitEffectTrigger passes timing events to them. SkillTimming plays a stored auto card
 * and map-affix buffs at the player's own battle start and runs each skill whose AutoDeal accepts
 * the event. A round-end request sets isEnd and is retried after each normal attack until the
 * battle manager's ChangeCtr returns true. Guide steps and the testCard list can override the card
 * ids GuideUpdate returns.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    // 战斗角色脚本
    public class LeftBAC : BattleActorCtr
    {
        /// <summary>
        /// Keyed by the hero key from GetHeroEquiped. A key exists only if at least one of that
        /// hero's suits reached its required piece count.
        /// </summary>
        private Dictionary<int, List<BattleSuitEffectCtr>> dicSuit;
        /// <summary>
        /// Stays set while a round-end request is pending. It is cleared when ChangeCtr returns
        /// true or when a RoundStart arrives for an actor other than Self.
        /// </summary>
        private bool isEnd;

        /// <summary>
        /// When non-empty, it replaces the card ids GuideUpdate would return, guide steps included.
        /// </summary>
        public List<int> testCard = new List<int>();
        
        SkillModel skillTemp;

        public LeftBAC()
        {
        }


        public override void EndRoundNow()
        {
            WantEndRound();
        }

        public override Vector3 GetBBPos(int _BBCount)
        {
            var pos = MonoSingleton<DreamMapMng>.Instance.GetBBPos(true, _BBCount);
            return pos;
        }

        public override bool IsCurRound(bool _IsLeft)
        {
            // The result simply equals _IsLeft.
            var jinzhan = true;
            return _IsLeft == jinzhan;
        }

        // 动作前死亡
        protected override void TriggerBeforeDead()
        {
            // After the tutorial, HP is restored only if CutDreamItem(3001) returns non-null.
            // During the tutorial, HP is always restored to max.
            if (MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial))
            {
                var json = Singleton<DreamPlayerMng>.Instance.CutDreamItem(3001);
                if (json != null)
                {
                    Model.CurHp = Model.MaxHp;
                    MonoSingleton<DreamBattleMng>.Instance.UICtr.UpdateAllUIInfo();
                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Battling_ShiZiJia));
                }
            }
            else
            {
                Model.CurHp = Model.MaxHp;
                MonoSingleton<DreamBattleMng>.Instance.UICtr.UpdateAllUIInfo();
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Battling_Guide_NoDead));
            }
        }

        protected override void SkillTimming(eTimingType _TimeType, eActorType _ActorType, object _Info)
        {
            // With no skills, nothing below runs, including the auto card and the map-affix buffs.
            if (model.skills == null || model.skills.Count < 1)
            {
                return;
            }

            if (_ActorType != eActorType.Self && _TimeType == eTimingType.RoundStart)
                isEnd = false;

            if (_TimeType != eTimingType.BattlingEnd)
            {
                if (_TimeType == eTimingType.BattlingStart && _ActorType == eActorType.Self)
                {
                    // The player's stored auto card comes first; the tutorial's card is used only
                    // when that is zero or less. The stored card is then reset to 0, so it plays
                    // once.
                    var seid = Singleton<DreamPlayerMng>.Instance.GetAutoCard();
                    if(seid <=0)
                        seid = Singleton<TutorialLevelMng>.Instance.GetAutoCard(true);
                    if (0 < seid)
                    {
                        var cg = TplGeneralCard.GetTpl(seid);
                        var cardEffects = cg.GetBattleEffect(1);
                        MonoSingleton<DreamBattleMng>.Instance.PlaySpecialCardMore(true, cardEffects);
                        Singleton<DreamPlayerMng>.Instance.SetAutoCard(0);
                    }
                    
                    
                    // Affix values are cast to int, so 2.7 adds 2 buff power, and a value of zero
                    // or less adds nothing.
                    var seidCount = (int) MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(103);
                    if (0 < seidCount)
                        BuffTool.AddBuffPower(TplBuff.Ice, false, seidCount);
                    seidCount = (int) MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(104);
                    if (0 < seidCount)
                        BuffTool.AddBuffPower(TplBuff.Fire, false, seidCount);
                    seidCount = (int) MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(105);
                    if (0 < seidCount)
                        BuffTool.AddBuffPower(TplBuff.Drug, false, seidCount);
                }

                for (var i = 0; i < Model.skills.Count; i++)
                {
                    skillTemp = Model.skills[i];
                    // Each accepted skill is played without animation, with its index i passed
                    // along, and its timing record is then cleared.
                    if (skillTemp != null && skillTemp.AutoDeal(_TimeType, _ActorType, _Info))
                    {
                        MonoSingleton<DreamBattleMng>.Instance.PlaySkillNoAnim(this, skillTemp, i, _Info, true);
                        // The slot is checked for null again before its record is cleared.
                        if (model.skills[i] != null)
                            model.skills[i].ClearTimingRecord();
                    }
                }
            }
        }

        public override void WantEndRound()
        {
            isEnd = true;
            // If ChangeCtr returns true, the request is done and isEnd is reset. If it returns
            // false, the request stays pending for NormalAttackEnd.
            var isCorrect = MonoSingleton<DreamBattleMng>.Instance.ChangeCtr();
            if (isCorrect) isEnd = false;
        }

        public override void NormalAttackEnd()
        {
            if (isEnd)
            {
                WantEndRound();
            }
        }

        public override bool IsUser()
        {
            return true;
        }

        public override bool CheckDodge() // 判断是否闪避
        {
            var isSee = base.CheckDodge();
            if (isSee)
            {
                // A dodge granted by the base is cancelled when map affix 12 is present, and
                // dodgeCount then drops by one.
                isSee = !MonoSingleton<DreamMapMng>.Instance.HaveMapAffixValue(12);
                if (!isSee) model.dodgeCount -= 1;
            }

            return isSee;
        }

        public override float ExtraOpDamageCutScale()
        {
            var v = MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(18);
            return v;
        }

        protected override void InitBattingStartAdd()
        {
            dicSuit = new Dictionary<int, List<BattleSuitEffectCtr>>();
            var list = Singleton<DreamPlayerMng>.Instance.GetHeroEquiped();
            var dic = new Dictionary<int, int>();
            // The shared counter is cleared for each hero. Pieces are then counted per suit, so
            // three items of suit 5 give dic[5] = 3.
            foreach (var calc in list)
            {
                dic.Clear();
                for (var i = 0; i < calc.Value.Count; i++)
                {
                    var j = calc.Value[i];
                    if (!dic.ContainsKey(j.suit))
                        dic.Add(j.suit, 0);
                    dic[j.suit] += 1;
                }

                foreach (var data in dic)
                {
                    var needCount = TplSuit.GetSuitCount(data.Key);
                    // With a required count of 2 and three pieces, one controller is added. A suit
                    // yields at most one controller per hero, however many pieces exceed the
                    // count.
                    if (needCount <= data.Value)
                    {
                        if (!dicSuit.ContainsKey(calc.Key))
                            dicSuit.Add(calc.Key, new List<BattleSuitEffectCtr>());

                        var ctr = new BattleSuitEffectCtr(data.Key, this, calc.Key);
                        dicSuit[calc.Key].Add(ctr);
                    }
                }
            }
        }

        protected override void SuitEffectTrigger(eTimingType _TimeType, eActorType _ActorType, object _Info)
        {
            foreach (var data in dicSuit)
            {
                foreach (var x in data.Value)
                {
                    x.Trigger(_TimeType, _ActorType, _Info);
                }
            }
        }

        public override string GetSuits(int _Index)
        {
            var list = dicSuit.ContainsKey(_Index) ? dicSuit[_Index] : null;
            var suits = string.Empty;
            if (list != null && 0 < list.Count)
                for (var i = 0; i < list.Count; i++)
                {
                    // Descriptions are joined with CR LF. A hero with no suits yields an empty
                    // string.
                    if (0 < i)
                        suits += "\r\n";
                    suits += list[i].GetSuitDesc();
                }

            return suits;
        }
        
        protected override bool GetNeedShuffle()
        {
            // Shuffling happens only when the actor has at least one skill.
            return model.skills != null && 0 < model.skills.Count;
        }
        

        /// <summary>
        /// Fixed hands for guide steps guideLBC[0] to [3], in the same order as the checks in
        /// GuideUpdate.
        /// </summary>
        List<List<int>> cards = new List<List<int>>
        {
            new List<int> {1, 1, 1, 1, 1}, //强制-攻击
            new List<int> {17, 1, 1, 1, 1}, //强制-补骰子
            new List<int> {1, 1, 1, 1, 1}, //强制-吸小怪
            new List<int> {1, 1, 18, 1, 1} //强制-变千万
        };

        protected override List<int> GuideUpdate()
        {
            var currecids = base.GuideUpdate();

            var isForceAtk = MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideLBC[0], eTplType.Tutorial);
            var isForceGetDice = MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideLBC[1], eTplType.Tutorial);
            var isForceMonster = MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideLBC[2], eTplType.Tutorial);
            var isForceToChange = MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideLBC[3], eTplType.Tutorial);
            // The first active guide step wins, so a later step's hand applies only when the
            // earlier steps are not guiding.
            if (isForceAtk)
            {
                currecids = cards[0];
            }
            else if (isForceGetDice)
            {
                currecids = cards[1];
            }
            else if (isForceMonster)
            {
                currecids = cards[2];
            }
            else if (isForceToChange)
            {
                currecids = cards[3];
            }
			if(0 < testCard.Count)
			{
				currecids = testCard;
			}

            return currecids;
        }
    }
}
