/*
 * Plays a sprite sequence on an Image, either one passed in or one it adds hidden and non-raycast.
 * Setters adjust frame time, looping, scale, the finish callback and whether to keep the
 * component. PlayAnim restarts the coroutine, which swaps sprites at fixed intervals. Unless
 * SetSave was called, the coroutine then destroys the component and its Image. It hides the image
 * and calls the finish callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu {
	// 序列帧动画
	public class QTexsCtr : MonoBehaviour {
		/// <summary>
		/// Seconds per frame: with the default 0.06, a 10-frame list takes 0.6 s plus one extra
		/// interval before finishing.
		/// </summary>
		float timer = 0.06f;

		Image imgInfo;
		bool isSave;
		bool isLoop;
		int nativeSize = 1;
		Action delFinsh;
		Coroutine cor;

		public QTexsCtr PlayAnim (List<Sprite> _Sprs, Image _Img = null, int _StartIndex = 0) {
			if (_Img == null && imgInfo == null) {AddImgae();}

			if (_Img != null) {
				imgInfo = _Img;
			}

			// Coroutines cannot start on an inactive object. A null or empty list leaves any
			// running animation untouched.
			if (gameObject.activeInHierarchy && _Sprs != null && 0 < _Sprs.Count) {
				if (cor != null) {StopCoroutine(cor);}
				cor = StartCoroutine(IeAnim(_Sprs, _StartIndex));
			}
			return this;
		}

		public void SetImage (Image _Img) {
			imgInfo = _Img;
		}

		public void SetNoNativeSize (int _Scale) {
			nativeSize = _Scale;
		}

		public void SetTimer (float _Timer) {
			timer = _Timer;
		}

        public void SetFinsh(Action _Finsh) {
            delFinsh = _Finsh;
        }

		public void SetParent (Transform _Parent, bool _Change) {
			transform.SetParent(_Parent);
			if (_Change) {
				transform.localPosition = Vector3.zero;
				transform.localScale = Vector3.one;
				transform.localEulerAngles = Vector3.zero;
			}
		}

		public void AddImgae (GameObject _Go = null) {
			if (_Go == null) {
				imgInfo = gameObject.AddComponent<Image>();
			} else {
				imgInfo = _Go.AddComponent<Image>();
			}
			imgInfo.enabled = false;
			imgInfo.raycastTarget = false;
		}

		public void SetMaterial(eCustomMaterial _Materical) {
			if (imgInfo != null) {
				imgInfo.material = MaterialTool.GetMaterial(_Materical);
			}
		}

		public void ShowOrHide (bool _Value) {
			if (imgInfo != null) {
				imgInfo.enabled = _Value;
			}
			if (!_Value) {
				if (cor != null) {StopCoroutine(cor);}
			}
		}

		public void SetLoop (bool _Value) {
			isLoop = _Value;
		}

		public QTexsCtr SetSave () {
			isSave = true;
			return this;
		}

		public void SetPos (Vector3 _Pos, Space _Space = Space.World) {
			if (_Space == Space.World) {
				transform.position = _Pos;
			} else {
				transform.localPosition = _Pos;
			}
		}

		public Vector3 GetPos (Space _Space = Space.World) {
			if (_Space == Space.World) {
				return transform.position;
			} else {
				return transform.localPosition;
			}
		}

		IEnumerator IeAnim (List<Sprite> _Sprs, int _StartIndex) {
			ShowOrHide(true);
			Vector3 scale = Vector3.one;
			do {
				// Each loop pass restarts from _StartIndex, not from 0.
				for (int i = _StartIndex; i < _Sprs.Count; i++) {
					Sprite spr = _Sprs[i];
					imgInfo.sprite = spr;
					imgInfo.SetNativeSize();
					// A nativeSize of 1 or below leaves the scale alone, while 2 sets localScale
					// to (2,2,2) after each SetNativeSize.
					if (1 < nativeSize) {
						imgInfo.transform.localScale = scale * nativeSize;
					}
					yield return new WaitForSeconds(timer);
				}
			} while (isLoop);
			yield return new WaitForSeconds(timer);

            // Destroy takes effect at frame end, so the lines below still run and the finish
            // callback fires.
            if (!isSave) {
				if (imgInfo != null) {Destroy(imgInfo);}
				Destroy(this);
			}

			cor = null;
			ShowOrHide(false);
			if (delFinsh != null) {delFinsh();}
		}
	}
}
