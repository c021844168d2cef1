/*
 * One event row in the results popup. ShowInfo sets its description, picks its name colour from
 * GetCan and sets the progress to zero. DoAnim fades the row's five graphics, then counts the bar
 * and text up to the stored progress.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class EndEventItemUICtr : QUIBase
    {
        private Image imgBg;
        private Image imgSlideBg;
        //事件名称
        private Text texName;
        private Image imgSlider;
        private Text texProgress;

        /// <summary>
        /// Two entries from GetProgress: [0] is the reached amount and [1] the total, as
        /// UpdateProgress uses them.
        /// </summary>
        private int[] progress;

        public void Init()
        {
            imgBg = GetComponent<Image>();
            imgSlideBg = GetImg("imgBg");
            texName = GetTex("texName");
            imgSlider = GetImg("imgSlider");
            texProgress = GetTex("texProgress");
        }

        public void ShowInfo(TplDreamlandEvent _Dreamland)
        {
            gameObject.SetActive(true);
            int info = Singleton<GamePlayerMng>.Instance.GetDreamlandEventInfoByEvent(_Dreamland);
            string descInfo = _Dreamland.GetDesc(info, false);
            bool can = _Dreamland.GetCan(info);
            texName.text = descInfo;
            if (can)
            {
                texName.color = QExtend.HexToColor("#59E800FF");
            }
            else
            {
                texName.color = QExtend.HexToColor("#FFFFFFFF");
            }
            progress = _Dreamland.GetProgress(info);

            // The bar and text start empty; DoAnim fills them later.
            UpdateProgress(0);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private void UpdateProgress(float _Progress)
        {
            // The * 1f keeps 3 / 5 from being integer division; with progress {3, 5} and _Progress
            // 0.5 the fill is 0.3 and the text reads 1/5, since 3 * 0.5 = 1.5 is truncated.
            imgSlider.fillAmount = progress[0] * 1f / progress[1] * _Progress;
            texProgress.text = $"{(int)(progress[0] * _Progress)}/{progress[1]}";
        }

        public void DoAnim(bool _Show, float _Timer)
        {
            float fadeValue = _Show ? 1 : 0;
            imgBg.DOFade(fadeValue, _Timer).SetEase(Ease.Linear);
            imgSlideBg.DOFade(fadeValue, _Timer).SetEase(Ease.Linear);
            texName.DOFade(fadeValue, _Timer).SetEase(Ease.Linear);
            imgSlider.DOFade(fadeValue, _Timer).SetEase(Ease.Linear);
            texProgress.DOFade(fadeValue, _Timer).SetEase(Ease.Linear);

            // A zero timer, which IeEventAnim uses to hide rows instantly, skips the count-up;
            // otherwise the callback given to QTool.WaitTime runs a 0 to 100 tween over _Timer
            // that drives UpdateProgress from 0 to 1.
            if (0 < _Timer)
            {
                QTool.WaitTime(_Timer, () =>
                {
                    int curValue = 0;
                    DOTween.To(() => curValue, x => curValue = x, 100, _Timer).SetEase(Ease.Linear).OnUpdate(() =>
                    {
                        UpdateProgress(curValue * 0.01f);
                    });
                }, String.Empty);
            }
        }
    }
}
