/*
 * One score row: Init hides it until Show sets its label and its score text with a points suffix.
 * DoAnim fades the background and both texts together, and a zero timer makes the change instant.
 */
using DG.Tweening;
using UnityEngine.UI;

namespace JiangHu
{
    public class EndScoreItemUICtr : QUIBase
    {
        private Image imgMask;
        //得分信息
        private Text texName;
        //具体得分
        private Text texScore;

        public void Init()
        {
            imgMask = GetComponent<Image>();
            texName = GetTex("texName");
            texScore = GetTex("texScore");
            Hide();
        }

        public void Show(string _Info, int _Count)
        {
            gameObject.SetActive(true);

            texName.text = _Info;
            texScore.text = _Count + "分";
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// IeScoreAnim calls this with false and 0 to make every row transparent before the
        /// staggered reveal.
        /// </summary>
        public void DoAnim(bool _Show, float _Timer)
        {
            float fadeValue = _Show ? 1 : 0;
            imgMask.DOFade(fadeValue, _Timer).SetEase(Ease.Linear);
            texName.DOFade(fadeValue, _Timer).SetEase(Ease.Linear);
            texScore.DOFade(fadeValue, _Timer).SetEase(Ease.Linear);
        }
    }
}
