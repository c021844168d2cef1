/*
 * Hides and restores the map's four corner areas by changing alpha. Init gathers their Graphic
 * components once. TopAndBottomHideAnim saves each alpha and sets it to zero at once, and
 * TopAndBottomShowAnim uses DOTween to tween each alpha back over fadeTimer seconds, so hide must
 * run before show.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class MapSelectAnimUICtr : QUIBase
    {
        public MapSelectAnimUICtr()
        {
        }

        private MapSelectUICtr root;
        private List<Graphic> infoGra;
        private List<float> oldAlpha;
        private int length;
        private float fadeTimer = 1f;

        // Init
        public void Init(MapSelectUICtr _Root)
        {
            this.root = _Root;
            this.infoGra = new List<Graphic>();
            this.oldAlpha = new List<float>();
            this.root.traTopLeft.GetGraphics(this.infoGra);
            this.root.traTopRight.GetGraphics(this.infoGra);
            this.root.traBottomLeft.GetGraphics(this.infoGra);
            this.root.traBottomRight.GetGraphics(this.infoGra);
        }

        public void TopAndBottomHideAnim()
        {
            this.oldAlpha.Clear();
            // length is stored so that show tweens only the graphics whose alpha was saved;
            // calling show before any hide uses length 0 and does nothing.
            this.length = this.infoGra.Count;
            for (int i = 0; i < this.length; i++)
            {
                Color c = this.infoGra[i].color;
                this.oldAlpha.Add(c.a);
                c.a = 0f;
                this.infoGra[i].color = c;
            }
        }

        public void TopAndBottomShowAnim()
        {
            for (int i = 0; i < this.length; i++)
            {
                this.infoGra[i].DOFade(this.oldAlpha[i], this.fadeTimer).SetEase(Ease.Linear);
            }
        }
    }
}
