/*
 * Pooled floating text toast. A string is shown on a background image that rises into place,
 * holds, then rises further while fading out. The item then deactivates itself and hands itself
 * back through the callback, and a reused item restarts from the position cached on its first
 * Init.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace JiangHu
{
    public class NormalMoveInfoItem : QUIBase
    {
        private Image image;
        private Text texInfo;
        private RichTextAlphaUpdater texRichDeal;
        private Action<NormalMoveInfoItem> del;
        private Vector3 pos = Vector3.zero;
        private void Init()
        {
            // texInfo being null marks an item not yet set up, so the lookups run only once; pos
            // is the world position at that moment and is restored on every show.
            if (texInfo == null)
            {
                image = GetImg("Image");
                texInfo = GetTex("TexInfo");
                texRichDeal = texInfo.GetComponent<RichTextAlphaUpdater>();
                pos = transform.position;
            }
        }
        public void ShowInfo(string _Str, float _Timer = 2, Action<NormalMoveInfoItem> _Del = null)
        {
            gameObject.SetActive(true);
            del = _Del;
            Init();
            transform.position = pos;
            texInfo.text = _Str;
            texInfo.SetNativeSize();
            // Width is the text's preferred width plus 50 units of padding.
            GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, texInfo.preferredWidth + 50);
            var tmpColor = image.color;
            // Alpha is reset to 1 because the previous show ended fully faded.
            tmpColor.a = 1;
            image.color = tmpColor;
            var tmpCorlor = texInfo.color;
            tmpCorlor.a = 1;
            texInfo.color = tmpCorlor;
            
            var timer = 0.3f;
            // Target local Y is topScale times screen height; 0.2 of 1080 gives 216, and the item
            // starts 100 units below it.
            var tmpV = QMoveInfoMng.topScale * Screen.height;
            var tmpEndPos = transform.localPosition;
            tmpEndPos.y = tmpV-100;
            transform.localPosition = tmpEndPos;
            // With _Timer 1: rise for 0.3 s, hold at the same Y for 0.7 s, then rise 100 units
            // over 0.7 s. The joined fades start with that last move and finish within its first
            // 0.3 s.
            DOTween.Sequence()
                .Append(transform.DOLocalMoveY(tmpV, timer, false))
                .Append(transform.DOLocalMoveY(tmpV, _Timer * 0.7f, false))
                .Append(transform.DOLocalMoveY(tmpV+100, _Timer * 0.7f, false))
                .Join(image.DOFade(0, _Timer * 0.3f))
                .Join(texInfo.DOFade(0, _Timer * 0.3f).OnUpdate(() =>
                {
                    // On each fade frame the rich text updater, when present, gets to update its
                    // alpha.
                    if (texRichDeal!=null)
                    {
                        texRichDeal.CheckTexFade();
                    }
                }))
                .OnComplete(() =>
                {
                    gameObject.SetActive(false);
                    if (del != null)
                    {
                        del(this);
                    }
                });
        }
    }
}
