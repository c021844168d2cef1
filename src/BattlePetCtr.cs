/*
 * Attaches a summoned pet's spine animation beside a battle actor and fires the pet's battle
 * effect whenever a matching timing event reaches TriggerInfo, counting its remaining rounds down
 * until it removes itself. Init must run first: it stores the side, summon data and animation,
 * fires any Normal or RoundStart effect at once, and schedules the extra texture animation. After
 * that, callers feed each battle event into TriggerInfo. The owning actor is looked up by side on
 * every call, never stored.
 */
using UnityEngine;
using XLua;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

namespace JiangHu
{
    public class BattlePetCtr : MonoBehaviour, IOtherCard
    {
        public int id;
        /// <summary>
        /// round is the remaining lifetime: AddRoundCount adds to it, each RoundStart trigger
        /// subtracts one, and a RoundEnd trigger removes the pet once it is zero or less.
        /// </summary>
        int star, index, round;
        bool isLeft;
        eTimingType timingType = eTimingType.None;
        eActorType timingTarge;
        QSpinePeopleCtr animCtr;
        BattleEffectModel effectModel;
        int timingValue;
        /// <summary>
        /// Set when the DamgeMore effect fires so it fires at most once per round; each RoundStart
        /// trigger clears it.
        /// </summary>
        bool timingDamageMore;
        public void Init(bool _IsLeft, QSpinePeopleCtr _SpineAnim, int _Star, TplCardSummon _SumInfo, int _Round, bool _Have, int _BBIndex)
        {
            isLeft = _IsLeft;
            animCtr = _SpineAnim;
            // The pet is drawn at 0.7 of the actor's scale, sits at the actor's slot position
            // given by _BBIndex, and comes first among the actor's children.
            animCtr.transform.localScale = GetActor().GetLocalScale() * 0.7f;
            animCtr.SetParent(GetActor().transform);
            animCtr.SetPos(GetActor().GetBBPos(_BBIndex), Space.World);
            animCtr.transform.SetAsFirstSibling();

            id = _SumInfo.id;
            star = _Star;
            index = _BBIndex;
            round = _Round;
            timingType = _SumInfo.timing;
            timingTarge = (eActorType)_SumInfo.timingTarget;
            effectModel = _SumInfo.GetEffectModel(_Have);
            timingValue = _SumInfo.timingValue;
            // The RoundStart call also spends one round, so a summon created with _Round 2 has 1
            // left after Init.
            TriggerInfo(eTimingType.Normal, null);
            TriggerInfo(eTimingType.RoundStart, null);
 
            // Invoke finds the method by its name string, so renaming PlayAnim silently stops this
            // delayed call.
            Invoke("PlayAnim", 0.1f);
        }

        void PlayAnim()
        {
            GameObject objAnim = new GameObject("anim");
            objAnim.transform.SetParent(animCtr.GetPeopleTra());
            objAnim.transform.SetAsLastSibling();
            objAnim.transform.localScale = Vector3.one;
            objAnim.transform.localRotation = Quaternion.identity;
            Vector3 posBone = animCtr.GetBonePos("bone");
            objAnim.transform.localPosition = posBone;

            // Each call adds another QTexsCtr to this object, which plays the loaded frames on the
            // "anim" child placed at the spine bone.
            QTexsCtr texCtr = gameObject.AddComponent<QTexsCtr>();
            texCtr.SetTimer(0.02f);
            texCtr.AddImgae(objAnim);
            texCtr.SetNoNativeSize(2);
            texCtr.PlayAnim(MonoSingleton<DreamMapMng>.Instance.LoadPetAnim(), null, 0);
        }

        public void Dead()
        {
            animCtr.PlayAnim(eAnimState.Dead, null, null);
        }

        public void End()
        {
            if (animCtr != null)
            {
                animCtr.End();
            }
        }

        public eActorType TimingTarget()
        {
            return timingTarge;
        }

        public void AddRoundCount(int _RoundCount)
        {
            round += _RoundCount;
        }

        /// <summary>
        /// Effect checks come before the round bookkeeping below, so a RoundEnd-timed pet fires
        /// once more before it is removed. UseHandCount needs _Info to be a boxed int, or the
        /// unboxing throws.
        /// </summary>
        public void TriggerInfo(eTimingType _TimeType, object _Info)
        {
            if (timingType == _TimeType)
            {
                if (_TimeType == eTimingType.PlayCardStart)
                {
                    CardModel tCard = _Info as CardModel;
                    if (tCard != null && tCard.IsBelongType(timingValue) && !HaveIsRemove())
                    {
                        DealEffect();
                    }
                }
                else if (_TimeType == eTimingType.UseHandCount)
                {
                    int tType = (int)_Info;
                    if (timingValue == tType)
                    {
                        DealEffect();
                    }
                }
                else
                {
                    DealEffect();
                }
            }
            else if(_TimeType == eTimingType.GetDamage && timingType == eTimingType.DamgeMore && !timingDamageMore)
            {
                // Integer percent of max HP: timingValue 30 with MaxHp 1000 gives 300; with MaxHp
                // 999 it gives 299 after truncation.
                int tInt = timingValue * GetActor().Model.MaxHp / 100;
                if(tInt <= GetActor().Model.curRoundGetDamage)
                {
                    timingDamageMore = true;
                    DealEffect();
                }
            }

            if(_TimeType == eTimingType.RoundStart)
            {
                timingDamageMore = false;
                round--;
            }
            else if(_TimeType == eTimingType.RoundEnd)
            {
                if(round <= 0)
                {
                    RemoveSelf();
                }
            }
        }

        void DealEffect()
        {
            MonoSingleton<DreamBattleMng>.Instance.PlaySpecialCardOne(isLeft, effectModel);
            animCtr.PlayAnim(eAnimState.SkillNormal, null, null);
        }

        public void RemoveSelf()
        {
            animCtr.End();
            GetActor().RemovePet(index, id);
        }

        public int GetIndex()
        {
            return index;
        }

        public void BtnPetDesc(QSpinePeopleCtr _Anim, bool _Down)
        { }

        public int GetTId()
        {
            return id;
        }

        public int GetNum()
        {
            return round;
        }

        public int GetStar()
        {
            return star;
        }

        BattleActorCtr GetActor()
        {
            return MonoSingleton<DreamBattleMng>.Instance.GetActor(isLeft);
        }

        bool HaveIsRemove()
        {
            return GetActor().HaveSpeicalEffect(eBattleSpecialType.IsRemoveType);
        }
    }
}
