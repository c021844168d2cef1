/*
 * Keeps the spine figures of one battle actor as children of this object and drives their skill
 * info, death animation, click popups and attacks. Init has to run before SetAnim, because it
 * creates the list that SetAnim fills. The order in which SetAnim adds figures sets the index used
 * by BattlingStart, PlayAttack and the lookups. An index-less PlayAttack picks figures in turn
 * through curIndex. Each started attack gets its own ActorAttackAnimCtr, stored in dicAnim under
 * the figure index and removed when its return callback fires, so IsAttacking reports whether any
 * attack is still running.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
  
    public class BACSpineCtr : MonoBehaviour
    {
        /// <summary>
        /// Owning battle actor; its Model.skills and IsUser are read here.
        /// </summary>
        BattleActorCtr ctr;
        /// <summary>
        /// Figures in the order SetAnim added them; the list position is the figure index used
        /// everywhere else.
        /// </summary>
        List<QSpinePeopleCtr> spines;
        /// <summary>
        /// Figure index used by the next PlayAttack call that gives no index; advanced by
        /// GetNextIndex after each such call.
        /// </summary>
        int curIndex;
        /// <summary>
        /// Running attack components keyed by figure index; created lazily on the first attack.
        /// </summary>
        Dictionary<int, ActorAttackAnimCtr> dicAnim;

        /// <summary>
        /// Calling this again replaces the list and drops all registered figures.
        /// </summary>
        public void Init(BattleActorCtr ctr)
        {
            spines = new List<QSpinePeopleCtr>();
            this.ctr = ctr;
        }

        /// <summary>
        /// Figure i gets skill i, and figures past the skill count get null. With 2 skills and 3
        /// figures, figures 0 and 1 get skills and figure 2 gets null. There must be at least as
        /// many figures as skills, or the first loop indexes past the list.
        /// </summary>
        public void BattlingStart()
        {
            var tmpSkill = ctr.Model.skills;
            int tmpNum = tmpSkill.Count;
            for (int i = 0; i < tmpNum; i++)
            {
                spines[i].UpdateSkilInfo(i, tmpSkill[i]);
            }
            for (int i = tmpNum; i < spines.Count; i++)
            {
                spines[i].UpdateSkilInfo(i, null);
            }
        }

        public void End()
        {
            for (int i = 0; i < spines.Count; i++)
            {
                var tmpAnim = spines[i];
                // Only the user's figures are moved out. They go under the dream UI's spine parent
                // while dreaming, otherwise under the tutorial background UI's, and their skill
                // display is hidden.
                if (ctr.IsUser())
                {
                    Transform tmpParent = null;
                    if (MonoSingleton<DreamMapMng>.Instance.OnDreaming())
                    {
                        tmpParent = MonoSingleton<DreamMapMng>.Instance.DreamlandUICtr.GetSpineParent();
                    }
                    else
                    {
                        tmpParent = Singleton<TutorialLevelMng>.Instance.bgUICtr.GetSpineParent();
                    }
                    tmpAnim.SetParent(tmpParent);
                    tmpAnim.ShowOrHideSkill(false);
                }
            }
        }

        public void Dead()
        {
            for (int i = 0; i < spines.Count; i++)
            {
                var tmp = spines[i];
                // Null entries are skipped.
                if (tmp != null)
                {
                    tmp.PlayAnim(eAnimState.Dead);
                }
            }
        }

        public void SetAnim(List<QSpinePeopleCtr> _HeroCtrList)
        {
            QSpinePeopleCtr tmpCtr = null;
            for (int i = 0; i < _HeroCtrList.Count; i++)
            {
                tmpCtr = _HeroCtrList[i];
                // Each figure is named by its position in the given list before it is registered.
                tmpCtr.SetGameName(i);
                SetAnim(tmpCtr);
            }
        }

        public void SetAnim(QSpinePeopleCtr _HeroCtr)
        {
            _HeroCtr.SetParent(this.transform);
            _HeroCtr.SetClick(BtnSpineClick);
            spines.Add(_HeroCtr);
            // Records the current local position as the stand position; PlayAttack later passes
            // the figure's standPos to the attack component as its old position.
            _HeroCtr.SetStandOldPos(_HeroCtr.transform.localPosition);
            _HeroCtr.ResetAnimState();
            _HeroCtr.PlayAnim(eAnimState.Standby);
        }

        public Vector3 GetFirstPos(Space _Space = Space.Self)
        {
            // Throws if no figure has been registered.
            return spines[0].GetSpinePos(_Space);
        }

        public QSpinePeopleCtr GetFirstOne()
        {
            return spines[0];
        }
        public QSpinePeopleCtr GetPeopleByIndex(int _Index)
        {
            return spines[_Index];
        }

        public void PlayAttack(ActorAttackInfo _Info)
        {
            // Round robin over figures: with 3 figures, successive calls use 0, 1, 2, 0, ...
            PlayAttack(_Info, curIndex);
            curIndex = GetNextIndex(curIndex);
        }

        public void PlayAttack(ActorAttackInfo _Info, int _Index)
        {
            if (dicAnim == null)
            {
                dicAnim = new Dictionary<int, ActorAttackAnimCtr>();
            }
            ActorAttackAnimCtr cmp = null;
            //没有值
            if (dicAnim.Count < spines.Count && !dicAnim.ContainsKey(_Index))
            {
                cmp = this.gameObject.AddComponent<ActorAttackAnimCtr>();
                dicAnim.Add(_Index, cmp);
                var tmpAnim = spines[_Index];
                // The first delegate forwards each hit to _Info.delAttack. The second removes the
                // entry for the index it reports, so another attack can start for that figure,
                // then calls DelBack.
                cmp.SetDel((_Model, ComboCount, ComboIndex) =>
                    {
                        _Info.delAttack(_Model, ComboCount, ComboIndex);
                    }, (index2) =>
                    {
                        dicAnim.Remove(index2);
                        _Info.DelBack();
                    })
                    .SetOldPos(tmpAnim.standPos);
                cmp.SetAnimCtr(_Index,tmpAnim)
                .SetInfo(_Info);
                cmp.Init();
            }
            else
            {
                cmp = dicAnim[_Index];
                cmp.Continue(_Info);
            }
        }

        public QSpinePeopleCtr GetSpine(int _Index)
        {
            QSpinePeopleCtr tmpReuslt;
            // An out-of-range index is caught and yields null instead of an exception.
            try
            {
                tmpReuslt = spines[_Index];
            }
            catch
            {
                tmpReuslt = null;
            }
            return tmpReuslt;
        }

        public bool IsAttacking()
        {
            return dicAnim != null && 0 < dicAnim.Count;
        }

        int GetNextIndex(int _Index)
        {
            int tmpResult = _Index + 1;
            // Wraps past the last figure: with 3 figures, 2 becomes 3, and 3 - 3 gives 0.
            if (spines.Count - 1 < tmpResult)
            {
                tmpResult = tmpResult - spines.Count;
            }
            return tmpResult;
        }

        void BtnSpineClick(QSpinePeopleCtr _Anim, bool _Down)
        {
            // Presses are ignored once the battle is over; pressing opens the figure's info popup
            // and releasing closes it.
            if (MonoSingleton<DreamBattleMng>.Instance.BattlingIsOver())
            {
                return;
            }
            if (_Down)
            {
                MonoSingleton<QUISingleton>.Instance.OpenPopupNoMask(eABType.DreamPrefabPopup, QUIName_Dream.BattlingPeopleUICtr.ToString(), _Anim, ctr.IsUser());
            }
            else
            {
                MonoSingleton<QUISingleton>.Instance.ClosePopupPanel(eABType.DreamPrefabPopup, QUIName_Dream.BattlingPeopleUICtr.ToString());
            }
        }
    }
}
