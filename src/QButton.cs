/*
 * Replaces the standard button transition with DOTween tweens. Pressing shrinks the button to 90%
 * of its starting scale and tints its image grey over 0.1 s. Releasing kills the press tweens and
 * tweens back to the scale and color captured in Awake. HaveColor forwards a fade level to the
 * sibling QImage component.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JiangHu {
	public class QButton : Button {
		private float pressScale = 0.9f;
		private float pressColor = 0.785f;
		private Vector3 realPressScale = Vector3.zero;
		private Color realPressColor;
		private Vector3 normalScale = Vector3.one;
		private Color normalColor;
		private string strPressScale = "pressScale";
		private string strPressColor = "pressColor";
		float timer = 0.1f;
		QImage img;

		protected override void Awake () {
			base.Awake();
			this.transition = Transition.None;
			normalScale = transform.localScale;
			normalColor = this.image.color;
			// All three axes are scaled, so a starting scale of (2,2,1) presses to (1.8,1.8,0.9).
			realPressScale = normalScale * pressScale;
			realPressColor = new Color(pressColor, pressColor, pressColor, normalColor.a);
		}

		protected override void OnEnable () {
			base.OnEnable();
			(transform as RectTransform).ForceRebuildLayoutImmediate();
		}

		public override void OnPointerDown (PointerEventData eventData) {
            base.OnPointerDown(eventData);

			transform.DOScale(realPressScale, timer)
				.SetEase(Ease.Linear)
				.SetId(GetHashCode()+strPressScale);
			image.DOColor(realPressColor, timer)
				.SetEase(Ease.Linear)
				.SetId(GetHashCode()+strPressScale);
		}

		public override void OnPointerUp (PointerEventData eventData) {
            base.OnPointerUp(eventData);

			// Killing with complete set to true jumps tweens tagged with this id to their pressed
			// end values before the release tweens start.
			DOTween.Kill(GetHashCode()+strPressScale, true);
			DOTween.Kill(GetHashCode()+strPressColor, true);
			transform.DOScale(normalScale, timer)
				.SetEase(Ease.Linear);
			image.DOColor(normalColor, timer)
				.SetEase(Ease.Linear);
		}

		public void HaveColor(bool _HaveColor) { 
			float _imaRatio = _HaveColor ? 1 : 0;
			this.HaveColor(_imaRatio);
		}
    
		public void HaveColor(float _HaveColor) {
			this.GetImage().SetFadeLevel(_HaveColor);
		}

		public QImage GetImage() {
			if (img == null) {
				img = GetComponent<QImage>();
			}
			return img;
		}
	}
}
