/*
 * Drives one pooled floating HUD label, showing either word text or an icon with a number, over a
 * target RectTransform. UpdateWordInfo or UpdateIconInfo caches the child widgets on first use and
 * fills in the content. It then parents the item to the target and starts FlyInit, which pops the
 * scale up and back, rises by a type-dependent offset and fades out. When the rise ends, delFinsh
 * reports the type and target to the owner; when the fade ends, the object goes back to the
 * hudText pool. MoveUp lets the owner push an active label higher.
 */
namespace JiangHu
{
    using DG.Tweening;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class QHudTextItem : QUIBase
    {
        /// <summary>
        /// Current flight sequence; MoveUp kills it before restarting the rise.
        /// </summary>
        private DG.Tweening.Sequence se;
        private System.Action<eHudType, RectTransform> delFinsh;
        private RectTransform parent;
        /// <summary>
        /// Pop and resting scales set in StartMove; x is negated under a mirrored target so the
        /// flip is cancelled.
        /// </summary>
        private Vector3 xMax = Vector3.zero;
        private Vector3 xNormal = Vector3.zero;
        /// <summary>
        /// Absolute local Y the current rise aims at; FlyContinue adds to it rather than
        /// recomputing it.
        /// </summary>
        private float tarPos;
        private eHudType type;
        private GameObject goWord;
        private GameObject goIcon;
        private Text texWord;
        private Text texIconNum;
        private Image imgIcon;
        private List<Graphic> listInfo;

        private void AnimFinsh()
        {
            delFinsh.Invoke(type, parent);
        }

        private void Init()
        {
            // goWord doubles as the first-use flag; a reused pooled item skips the lookups and
            // restores full alpha, which its last fade left at zero.
            if (goWord == null)
            {
                goWord = GetGo("wordInfo");
                goIcon = GetGo("iconInfo");
                texWord = GetTex("wordInfo");
                imgIcon = GetImg("imgInfo");
                texIconNum = GetTex("texInfo");
                listInfo = new List<Graphic>();
                QExtend.GetCom<Graphic>(transform, listInfo);
            }
            else
            {
                for (int i = 0; i < listInfo.Count; i++)
                {
                    listInfo[i].DOFade(1f, 0f).SetEase(Ease.Linear);
                }
            }
        }

        private void FlyContinue()
        {
            se = DOTween.Sequence();
            se.AppendInterval(0.1f);
            // Adds the normal offset again on top of the MoveUp target; e.g. y 100, MoveUp(1)
            // gives 130, then MoveBig with a scale of 1 aims at 132.
            tarPos += GetTarPos(type);
            DG.Tweening.Tweener move = transform.DOLocalMoveY(tarPos, 1.5f, false).SetEase(Ease.InCirc).OnComplete(AnimFinsh);
            se.Append(move);
            DG.Tweening.Tweener wait = QTool.WaitTime(1f, () =>
            {
                RealFade(0f, 0.5f, true);
            }, string.Empty);
            se.Join(wait);
        }

        private void FlyInit()
        {
            se = DOTween.Sequence();
            // Fade labels never move; they only pop, then fade after one second while AnimFinsh
            // fires at once, outside the sequence.
            if (type != eHudType.Fade)
            {
                tarPos = transform.localPosition.y + GetTarPos(type);
                Ease ease = type == eHudType.MoveSmall ? Ease.OutCirc : Ease.InCirc;
                DG.Tweening.Tweener move = transform.DOLocalMoveY(tarPos, 1.5f, false).SetEase(ease).OnComplete(AnimFinsh);
                DG.Tweening.Tweener scaleUp = transform.DOScale(xMax, 0.1f);
                DG.Tweening.Tweener scaleBack = transform.DOScale(xNormal, 0.1f);
                se.Append(scaleUp);
                se.Append(move);
                se.Join(scaleBack);
                // scaleBack, the rise and the fade wait all start together at 0.1 s, so a
                // MoveSmall fade begins exactly as its 1.5 s rise ends.
                float fadeDelay = type == eHudType.MoveSmall ? 1.5f : 1f;
                DG.Tweening.Tweener wait = QTool.WaitTime(fadeDelay, () =>
                {
                    RealFade(0f, 0.5f, true);
                }, string.Empty);
                se.Join(wait);
            }
            else
            {
                float showTimer = 1f;
                float fadeHideTimer = 0.5f;
                transform.localScale = xNormal;
                DG.Tweening.Tweener scaleUp = transform.DOScale(xMax, 0.1f);
                DG.Tweening.Tweener scaleBack = transform.DOScale(xNormal, 0.1f);
                se.Append(scaleUp);
                se.Append(scaleBack);
                QTool.WaitTime(showTimer, () =>
                {
                    RealFade(0f, fadeHideTimer, true);
                    AnimFinsh();
                }, string.Empty);
            }
        }

        private float GetTarPos(eHudType _Type)
        {
            // Types other than the two moving ones get zero; if GetScaleInfo returned 100, MoveBig
            // would rise 200 and MoveSmall 50.
            float offset = 0f;
            if (_Type == eHudType.MoveBig)
            {
                offset = 2f * QTool.GetScaleInfo();
            }
            else if (_Type == eHudType.MoveSmall)
            {
                offset = 0.5f * QTool.GetScaleInfo();
            }
            return offset;
        }

        public void MoveUp(int _Index)
        {
            if (type != eHudType.Fade)
            {
                // Raises the label 30 units per step over 0.1 s; the owner passes how many steps,
                // and Fade labels ignore the call.
                tarPos = transform.localPosition.y + 30 * _Index;
                se.Kill(false);
                transform.localScale = xNormal;
                transform.DOLocalMoveY(tarPos, 0.1f, false);
                FlyContinue();
            }
        }

        private List<DG.Tweening.Tweener> RealFade(float _Fade, float _Timer, bool _CallBack)
        {
            List<DG.Tweening.Tweener> tweeners = new List<DG.Tweening.Tweener>();
            // A non-positive timer sets alpha at once; otherwise every graphic tweens, and only
            // the first graphic's completion despawns the object, so it is released once.
            if (_Timer <= 0f)
            {
                for (int i = 0; i < listInfo.Count; i++)
                {
                    Color color = listInfo[i].color;
                    color.a = _Fade;
                    listInfo[i].color = color;
                }
                if (_CallBack)
                {
                    MonoSingleton<QPoolSingleton>.Instance.DisSpawnGo(QPoolName.hudText, gameObject, false);
                }
            }
            else
            {
                for (int i = 0; i < listInfo.Count; i++)
                {
                    DG.Tweening.Tweener fade = listInfo[i].DOFade(_Fade, _Timer).SetEase(Ease.InCirc);
                    tweeners.Add(fade);
                    if (i == 0 && _CallBack)
                    {
                        fade.OnComplete(() =>
                        {
                            MonoSingleton<QPoolSingleton>.Instance.DisSpawnGo(QPoolName.hudText, gameObject, false);
                        });
                    }
                }
            }
            return tweeners;
        }

        public void SetIconScale(float _Scale)
        {
            imgIcon.transform.localScale = Vector3.one * _Scale;
        }

        public void SetTexIsNum(bool _IsNum)
        {
            Font font = QLoad.LoadFont(_IsNum);
            texIconNum.font = font;
        }

        private void StartMove(RectTransform _Tra, Vector3 _LocalOffest)
        {
            parent = _Tra;
            transform.SetParent(parent);
            // Spine characters supply their own anchor; other targets anchor sizeDelta.y above
            // their origin, plus the offset.
            QSpinePeopleCtr people = _Tra.GetComponent<QSpinePeopleCtr>();
            if (people != null)
            {
                Vector3 pos = people.GetSkillPos();
                pos += _LocalOffest;
                transform.localPosition = pos;
            }
            else
            {
                transform.localPosition = Vector3.up * _Tra.sizeDelta.y + _LocalOffest;
            }
            float maxScale = 2f;
            // A negative x scale on the target means it is mirrored, so both scale vectors negate
            // x.
            if (0f < _Tra.transform.localScale.x)
            {
                xMax = new Vector3(maxScale, maxScale, maxScale);
                xNormal = Vector3.one;
            }
            else
            {
                xMax = new Vector3(-maxScale, maxScale, maxScale);
                xNormal = new Vector3(-1f, 1f, 1f);
            }
            FlyInit();
        }

        public void UpdateIconInfo(eHudType _Type, Sprite _Spr, string _Info, string _Color, RectTransform _Tra, Vector3 _LocalOffest, System.Action<eHudType, RectTransform> _DelFinsh)
        {
            type = _Type;
            Init();
            goWord.SetActive(false);
            goIcon.SetActive(true);
            imgIcon.sprite = _Spr;
            imgIcon.SetNativeSize();
            texIconNum.text = _Info;
            texIconNum.color = QExtend.HexToColor(_Color);
            delFinsh = _DelFinsh;
            StartMove(_Tra, _LocalOffest);
        }

        public void UpdateWordInfo(eHudType _Type, string _Str, string _Color, RectTransform _Tra, Vector3 _LocalOffest, bool _IsNum, System.Action<eHudType, RectTransform> _DelFinsh)
        {
            type = _Type;
            Init();
            goWord.SetActive(true);
            goIcon.SetActive(false);
            texWord.text = _Str;
            texWord.color = QExtend.HexToColor(_Color);
            Font font = QLoad.LoadFont(_IsNum);
            texWord.font = font;
            texWord.SetNativeSize();
            delFinsh = _DelFinsh;
            StartMove(_Tra, _LocalOffest);
        }
    }
}
