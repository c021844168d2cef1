/*
 * Animates a floating icon-and-number indicator that rises, holds, fades out and then hands itself
 * back through a callback. ShowInfo drives the sequence from an IconHelpInfo. The private Init
 * caches child references and the starting position once, so each reuse begins from the same spot.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class IconMoveInfoItem : QUIBase
    {
        #region ========== 变量 ==========
        Image imgIcon;

        Text texInfo;

        Action<IconMoveInfoItem> del;

        Vector3 pos = Vector3.zero;
        #endregion

        #region ========== 函数 ==========
        public IconMoveInfoItem()
        {

        }

        /// <summary>
        /// The null check makes this run only once; later calls keep the first cached position.
        /// </summary>
        void Init()
        {
            if (imgIcon == null)
            {
                imgIcon = GetImg("imgInfo");
                texInfo = GetTex("texInfo");
                pos = transform.position;
            }
        }

        public void Init(eMapEventEffectType _Type)
        {
            Init();

            Sprite _Spr = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, _Type.ToString());
            if (_Spr != null)
            {
                SetSpr(_Spr, 0.8f, false);
            }
        }

        void SetSpr(Sprite _Spr, float _Scale, bool _IsRobot)
        {
            imgIcon.sprite = _Spr;
            imgIcon.SetNativeSize();
            // Resets alpha to 1, undoing the fade from the previous run.
            imgIcon.color = Color.white;
            imgIcon.transform.localScale = Vector3.one * _Scale;
            // The icon is hidden when the third argument is true.
            imgIcon.gameObject.SetActive(!_IsRobot);
        }

        public void UpdateInfo(int _Power)
        {
            // Positive values get a plus sign: 5 shows +5, 0 shows 0, and -3 shows -3.
            texInfo.text = 0 < _Power ? "+" + _Power : _Power.ToString();
        }

        public void ShowInfo(QMoveInfoMng.IconHelpInfo info, float _Timer, Action<IconMoveInfoItem> _Del)
        {
            Init();

            gameObject.SetActive(true);
            transform.position = pos;

            del = _Del;

            SetSpr(info.Spr, info.scale, info.haveBg);

            UpdateInfo(info.Num);

            texInfo.color = info.Color.HexToColor();

            float _Y = Screen.height * QMoveInfoMng.topScale;

            transform.DOLocalMoveY(_Y, QMoveInfoMng.moveTimer).SetEase(Ease.InCubic).OnComplete(() =>
            {
                int _OldValue = 0;
                // A tween from 0 to 10 over _Timer serves only as a hold before the fade.
                DOTween.To(() => _OldValue, (x) => _OldValue = x, 10, _Timer).SetEase(Ease.Linear).OnComplete(() =>
                {
                    imgIcon.DOFade(0, QMoveInfoMng.disTimer).SetEase(Ease.Linear);
                    texInfo.DOFade(0, QMoveInfoMng.disTimer).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        gameObject.SetActive(false);
                        // Runs after the item is deactivated, handing it back to whoever supplied
                        // _Del.
                        del(this);
                    });
                });
            });
        }
        #endregion
    }
}
