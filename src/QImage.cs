/*
 * Lazily fetches the sibling Image and sets its alpha hit-test threshold. When canNoColor is set,
 * it also gives the Image a new Custom/ColorFade material, whose _FadeLevel SetFadeLevel writes.
 * Without that material, SetFadeLevel does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu {
	public class QImage : MonoBehaviour {
		[Range(0, 0.5f)] public float alpha = 0.5f;
		public bool canNoColor;
		Material mat;
		Image img;

		public void SetFadeLevel (float _Level) {
			GetImage();
			if (mat != null) {
				mat.SetFloat("_FadeLevel", _Level);
			}
		}

		public Image GetImage () {
			if (img == null) {
				img = GetComponent<Image>();
				if (img != null) {
					img.alphaHitTestMinimumThreshold = alpha;
				}
				if (canNoColor) {
					mat = new Material(Shader.Find("Custom/ColorFade"));
					img.material = mat;
				}
			}
			return img;
		}
	}
}
