/*
 * Drives one attack hit from attacker to target. Init reads the attack state and range, then
 * either applies the hit at once (melee or buff) or flies a bullet sprite to the target and
 * applies the hit when the flight ends. Both the hit and the buff path end in FinshInfo, which
 * reports the result through the callback given to Init and returns this object to the pool, so
 * the fields set in Init hold only for the current pooled use. The hit picks a hit-effect type,
 * shakes the screen and plays the target's hurt animation, effect and damage sound.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class BulletCtr : QUIBase
    {
        private int comboCount; // 记录本次主动攻击的总攻击次数
        private int comboIndex; // 记录本次主动攻击是第几次攻击。
        /// <summary>
        /// Invoked in FinshInfo with the attack result model, comboCount and comboIndex, in that
        /// order.
        /// </summary>
        private Action<DealPowerResoultModel, int, int> delAttack;
        private Image imgInfo; // 子弹
        private QSpinePeopleCtr self; // 攻击者
        private QSpinePeopleCtr other; // 受击者
        private ActorAttackInfo info; // 数据内容
        /// <summary>
        /// Flight duration is distance divided by this, so a distance of 1000 flies for 2 seconds.
        /// </summary>
        private float bulletMoveSpeed = 500; // 飞行时间根据距离进行修正

        private eAnimState state = eAnimState.None;

        public BulletCtr()
        {
        }

        public void Init(QSpinePeopleCtr _SelfAnimCtr, ActorAttackInfo _Resoult, int _ComboCount, int _ComboIndex,
            Action<DealPowerResoultModel, int, int> _DelAttack)
        {
            comboCount = _ComboCount;
            comboIndex = _ComboIndex;
            delAttack = _DelAttack;
            self = _SelfAnimCtr;
            // The Image stays hidden until ShowBullet decides whether a sprite is shown.
            imgInfo = GetComponent<Image>();
            imgInfo.enabled = false;
            transform.localPosition = self.GetBonePos("dandao");
            info = _Resoult;

            // Only the first target of the attack receives this bullet.
            other = info.model.other.GetFirstOne();

            state = _Resoult.GetAnimState(_SelfAnimCtr.Model);
            // Attack moves with the normal range and SkillNormal with the skill range. Buff
            // reports the result at once with no flight, and other states start nothing here.
            switch (state)
            {
                case eAnimState.Attack:
                    Move(_SelfAnimCtr.Model.range, false);
                    break;
                case eAnimState.SkillNormal:
                    Move(_SelfAnimCtr.Model.skillRange, true);
                    break;
                case eAnimState.Buff:
                {
                    FinshInfo();
                    break;
                }
            }
        }

        private void Move(int _Range, bool _Skill)
        {
            // Ranges below 1000 count as melee. A range of 150 applies the hit immediately, while
            // 1200 launches a bullet.
            var jinzhan = _Range < 1000;

            PlayAttackedStart(!jinzhan);
            if (jinzhan)
            {
                PlayAttackedEnd(!jinzhan);
            }
            else
            {
                var model = self.Model;
                var bt = _Skill ? model.bulletType2 : model.bulletType1;
                var bn = _Skill ? model.bullet2 : model.bullet1;
                ShowBullet(bt, bn);

                var p = other.GetMiddlePos();
                var dis = Vector3.Distance(p, self.transform.position);
                dis = Math.Abs(dis);

                float yuDY = p.y - transform.position.y;
                double tan = Math.Tanh(yuDY / dis);
                tan = tan * 180 / Mathf.PI;
                transform.localEulerAngles = Vector3.forward * (float) tan;

                // Linear tween to the target's middle point. A distance of 750 flies for 750 / 500
                // = 1.5 s, and the hit is applied in OnComplete.
                transform.DOMove(p, dis / bulletMoveSpeed).SetEase(Ease.Linear).OnComplete(() =>
                {
                    PlayAttackedEnd(!jinzhan);
                });
            }
        }

        private void ShowBullet(int _Type, string _Name)
        {
            if (!string.IsNullOrEmpty(_Name))
            {
                imgInfo.enabled = true;
                // Types 0 and 1 use a single sprite at its native size; any other type builds a
                // frame animation.
                if (_Type == 1 || _Type == 0)
                {
                    var img = QLoad.LoadSprite(eABType.DreamAndGameSpriteBullet, _Name);
                    if (img != null)
                    {
                        imgInfo.sprite = img;
                        imgInfo.SetNativeSize();
                    }
                }
                else
                {
                    var list = new System.Collections.Generic.List<Sprite>();
                    // Frames are loaded as name+1 up to name+20 and stop at the first missing one.
                    // Frames 1 to 3 with 4 absent give a three-frame list.
                    for (var i = 1; i < 21; i++)
                    {
                        var sp = QLoad.LoadSprite(eABType.DreamAndGameSpriteBullet, _Name + i);
                        if (sp == null)
                        {
                            break;
                        }

                        list.Add(sp);
                    }

                    var comp = gameObject.AddComponent<QTexsCtr>();
                    comp.PlayAnim(list, imgInfo);
                }
            }
            else
            {
                imgInfo.enabled = false;
            }
        }

        private void PlayAttackedStart(bool _IsYuan)
        {
            if (_IsYuan)
            {
                MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_yuan_atk);
            }
        }

        private void PlayAttackedEnd(bool _IsYuan)
        {
            // Hit type fallback: attacked1 for Attack, attacked2 for SkillNormal, then the model's
            // type, then DaoJian.
            var attacked = eHeroSubFaction.None;
            if (state == eAnimState.Attack)
            {
                attacked = self.Model.attacked1;
            }
            else if (state == eAnimState.SkillNormal)
            {
                attacked = self.Model.attacked2;
            }

            if (attacked == eHeroSubFaction.None)
            {
                attacked = self.Model.type;
                if(attacked == eHeroSubFaction.None)
                {
                    attacked = eHeroSubFaction.DaoJian;
                }
            }
            
            // Ranged hits shake with power 1 and melee hits with power 3.
            var power = GetSharkPower(_IsYuan);
            Singleton<SharkMng>.Instance.StartShark(power);

            // The result is reported and the object pooled before the target reacts; other is
            // already held in a field, so the target calls still run.
            FinshInfo();
            other.PlayAnim(eAnimState.Attacked);
            other.PlayAttackedEffect(attacked);
            MonoSingleton<QAudioSingleton>.Instance.PlayDamage(attacked);
        }

        // 得到打击晃动感
        private int GetSharkPower(bool _IsYuan)
        {
            return (_IsYuan ? 1 : 3);
        }

        private void FinshInfo()
        {
            delAttack(info.model, comboCount, comboIndex);
            MonoSingleton<QPoolSingleton>.Instance.DisSpawnGo(QPoolName.bulletCtr, gameObject);
        }
    }
}
