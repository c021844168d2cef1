/*
 * Builds the loading screen once, in the singleton's private constructor, by instantiating a
 * prefab under the UI parent and caching its slider and texts. StartLoading shows the screen on
 * top and can reset progress to 0%. UpdtaeProgress moves the slider and label, and HideLoading
 * deactivates the screen.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu {
	public class LoadingMng : Singleton<LoadingMng> {
		Slider sliderProgram;
		Text texProgram;
		GameObject go;

		Text texLoading;
		Image imgBg;

		private LoadingMng () {
			GameObject preLoading = MonoSingleton<QResourceMng>.Instance.LoadResource<GameObject>("Prefabs/Loading/LoadingUICtr");
			go = GameObject.Instantiate<GameObject>(preLoading, QTool.GetUIParent());

			sliderProgram = go.transform.Find("sliderProgram").GetComponent<Slider>();
			texProgram = sliderProgram.transform.Find("texProgram").GetComponent<Text>();

			texLoading = go.transform.Find("texLoading").GetComponent<Text>();
			imgBg = go.transform.Find("imgBg").GetComponent<Image>();
			imgBg.transform.localScale = QApp.GetSuitScale();
		}

		public void SetDescInfo (string _Info) {
			texLoading.text = _Info;
		}

		public void StartLoading (bool _ChangeProgress) {
			go.SetActive(true);
			sliderProgram.maxValue = 1f;
			go.transform.SetAsLastSibling();
			if (_ChangeProgress) {
				sliderProgram.value = 0;
				texProgram.text = "0%";
			}
		}

		public void HideLoading () {
			go.SetActive(false);
		}

		public void UpdtaeProgress (float _Progress, string _Str="") {
            sliderProgram.value = _Progress;
			// The label comes from _Progress*100 passed through QTool.FloatFloor. A non-empty _Str
			// replaces that label, while the slider still uses _Progress.
			string progress = QTool.FloatFloor(_Progress*100) + "%";
			if (!string.IsNullOrEmpty(_Str)) {
				progress = _Str;
			}
            texProgram.text = progress;
			// Each update moves the screen back to the last sibling, so it draws over UI siblings
			// added since StartLoading.
			go.transform.SetAsLastSibling();
        }
		
		public void UpdtaeProgress (long _Cur, long _All) {
            long curM = QTool.TransByteToM(_Cur);
            long allM = QTool.TransByteToM(_All);
            string progress = curM + "M/" + allM + "M";
            float allProgress = 0;
            // The ratio uses the converted megabyte values, so a total that converts to 0 shows 0
            // instead of a NaN or infinite ratio.
            if (allM != 0) {
                allProgress = (float)curM / (float)allM;
            }
            UpdtaeProgress(allProgress, progress);
        }
	}
}
