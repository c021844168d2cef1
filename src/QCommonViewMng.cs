/*
 * Shows a lazily created popup with a message and an optional confirm button. ShowInfo fills the
 * text and hides the button, then returns itself so that SetBtnInfo can be chained to label the
 * button and store its callback. Clicking runs that callback once and hides the popup.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu {
	public class QCommonViewMng : MonoSingleton<QCommonViewMng> {
		GameObject go;
		Text texDesc;
		Text texBtn;
		Button btnSure;
		Action del;

		public QCommonViewMng () {}

		void Init () {
			if (go == null) {
				go = Resources.Load<GameObject>("Prefabs/DownApp");
				go = GameObject.Instantiate(go, QTool.GetUIParent());
				texDesc = go.transform.Find("TexDesc").GetComponent<Text>();
				btnSure = go.transform.Find("btnSure").GetComponent<Button>();
				texBtn = btnSure.transform.Find("texSure").GetComponent<Text>();
				btnSure.AddEventOnBtnHaveSound(BtnFinshClick);
			}
		}

		public QCommonViewMng ShowInfo (string _Desc) {
			Init();
			texDesc.text = _Desc;
			btnSure.gameObject.SetActive(false);
			go.SetActive(true);
			go.transform.SetAsLastSibling();
			return this;
		}

		public void SetBtnInfo (string _Desc, Action _DelFinsh) {
			texBtn.text = _Desc;
			del = _DelFinsh;
			btnSure.gameObject.SetActive(true);
		}

		void BtnFinshClick () {
			// With no stored callback, the click does nothing and the popup stays open.
			if (del != null) {
				del();
				del = null;
				go.SetActive(false);
			}
		}
	}
}
