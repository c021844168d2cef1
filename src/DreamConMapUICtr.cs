/*
 * Runs a map screen's background canvas, font canvas, QMoveAnim movers and an optional particle
 * effect named xuehua through a start and stop cycle. Init must run first: it finds the canvases,
 * sets their sorting, collects and initializes the movers and hides the particles. StartMove
 * records the fight flag, starts every mover, moves the font canvas under a non-battle host and
 * shows the particles. EndMove stops every mover and, only if the flag was set, moves the font
 * canvas under the battle UI's map font. FinshMapEvent hides the particles again.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

namespace JiangHu
{
    public class DreamConMapUICtr : QUIBase
    {
        Canvas traBg;
        Canvas traFont;
        List<QMoveAnim> anims;
        ParticleSystem goXueHua;

        /// <summary>
        /// Set by StartMove and read by EndMove, so EndMove depends on the value passed to the
        /// latest StartMove.
        /// </summary>
        bool isFighting = false;
        public void Init()
        {
            traBg = GetGo("bg").GetComponent<Canvas>();
            traFont =GetTra("font").GetComponent<Canvas>();
            // The font canvas takes its parent's sort order once it is moved under another host,
            // while the background keeps its own fixed MapBg order.
            traFont.overrideSorting = false;
            traBg.overrideSorting = true;
            traBg.sortingOrder = CanvasSortOrder.MapBg;

            var go = GetGo("xuehua");
            if (go != null)
            {
                goXueHua = go.GetComponent<ParticleSystem>();
                var renderCom = goXueHua.GetComponent<Renderer>();
                // Sets the particle renderer's order so it sorts against the canvases by the
                // MapParticle value.
                renderCom.sortingOrder = CanvasSortOrder.MapParticle;
            }

            anims = new List<QMoveAnim>();
            QExtend.GetCom(this.transform, anims);
            for(int i=0;i<anims.Count;i++)
            {
                anims[i].Init();
            }
            ShowOrHideXueHua(false);
        }

        public void StartMove(bool _IsFighting)
        {
            isFighting = _IsFighting;
            for (int i = 0; i < anims.Count; i++)
            {
                anims[i].StartMove();
            }
            SetParent(false);
            ShowOrHideXueHua(true);
        }
        public void EndMove()
        {
            for (int i = 0; i < anims.Count; i++)
            {
                anims[i].StopMove();
            }
            if (isFighting)
            {
                SetParent(true);
            }
        }

        public void FinshMapEvent()
        {
            ShowOrHideXueHua(false);
        }

        /// <summary>
        /// Picks the host in this order: the battle UI's map font when true, otherwise
        /// DreamlandUICtr if it exists, otherwise the tutorial background.
        /// </summary>
        public void SetParent(bool _IsFi)
        {
            if (_IsFi)
            {
                SetMapFontParent(MonoSingleton<DreamBattleMng>.Instance.UICtr.GetMapFont());
                return;
            }
            if (MonoSingleton<DreamMapMng>.Instance.DreamlandUICtr != null)
            {
                SetMapFontParent(MonoSingleton<DreamMapMng>.Instance.DreamlandUICtr.transform);
                return;
            }
            SetMapFontParent(Singleton<TutorialLevelMng>.Instance.bgUICtr.transform);
        }

        void SetMapFontParent(Transform _Tra)
        {
            traFont.transform.SetParent(_Tra);
            // Moving the canvas to the last sibling makes it draw above the host's other children.
            traFont.transform.SetAsLastSibling();
        }

        void ShowOrHideXueHua(bool _Value)
        {
            if (goXueHua != null)
            {
                goXueHua.gameObject.SetActive(_Value);
            }
        }
    }
}
