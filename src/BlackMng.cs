/*
 * Fades a full-screen image on the guide layer to opaque black or white and back, running
 * callbacks around the dark phase. Show starts the fade-in and a coroutine. Hide stores its
 * callbacks while that coroutine runs, or calls both at once when none is running.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu {
	public class BlackMng : MonoSingleton<BlackMng> {
		Image imgBlack;
		Tweener tween;
		Coroutine cor;
		float timer = 1;
		float waitTimer = 0.5f;
		Action delBlack;
		Action delFinsh;

		private BlackMng () {}

		void Init () {
			if (imgBlack == null) {
				imgBlack = QTool.GetGuideUIRoot().transform.Find("imgBlack").GetComponent<Image>();
			}
		}

		public void Show (bool _Black) {
			Init();
			Color col = _Black ? Color.black : Color.white;
			col.a = 0;
			imgBlack.color = col;
			imgBlack.transform.SetAsLastSibling();
			if (tween != null) {tween.Kill();}
			tween = imgBlack.DOFade(1, timer).SetEase(Ease.Linear);
			imgBlack.raycastTarget = true;
			if (cor != null) {StopCoroutine(cor);}
			cor = StartCoroutine(IeAnim());
		}

		public void Hide (Action _Black, Action _DelFinsh = null) {
			Init();
			delBlack = _Black;
			delFinsh = _DelFinsh;
			if (cor == null) {
				delBlack = null;
				delFinsh = null;
				_Black();
				if (_DelFinsh != null) {_DelFinsh();}
			}
		}

		IEnumerator IeAnim () {
			// With timer 1 and waitTimer 0.5, the Hide callback runs 1.5 s after Show and the
			// finish callback runs at 2.5 s.
			yield return new WaitForSeconds(timer + waitTimer);
			if (delBlack != null) {Action del = delBlack; delBlack = null; del();}
			imgBlack.DOFade(0, timer).SetEase(Ease.Linear);
			yield return new WaitForSeconds(timer);

			RealFinsh();
			// Clearing cor makes later Hide calls run their callbacks immediately.
			cor = null;
		}

		void RealFinsh () {
			imgBlack.raycastTarget = false;
			Color col = imgBlack.color;
			col.a = 0;
			imgBlack.color = col;
			if (delFinsh != null) {Action del = delFinsh; delFinsh = null; del();}
		}
	}
}
