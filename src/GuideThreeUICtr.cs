/*
 * Shows a tips panel that types out the tutorial content, optionally shows an image, and moves
 * itself to configured coordinates. The leave button stays hidden until typing ends, and it
 * appears only when maskCanClick is 1. QuickShow gives a tap two outcomes: it skips the typing if
 * that is playing, or it finishes when the tips panel is not shown at all.
 */
#region

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace JiangHu
{
	/// <summary>
	/// 屏幕中下方tips展示
	/// </summary>
	public class GuideThreeUICtr : GuideUICommon
	{
		private GameObject goImage; //图片物体

		private RectTransform rectParent; //tips

		private Text texContent; //tips文本

		private TplTutorial tpl;

		private Button btnLeave; //点击了才能关闭

		protected override void RealInit()
		{
			base.RealInit();
			goImage = GetGo("goImage");
			rectParent = GetTra("typeParent") as RectTransform;
			texContent = GetTex("texContent");

			btnLeave = InitBtnHaveSound("btnLeave", Finsh);
		}

		public override void Show(TplTutorial _Info, Transform _Tra)
		{
			base.Show(_Info, _Tra);
			goImage.SetActive(_Info.showTex == 1);

			btnLeave.gameObject.SetActive(false);
			tpl = _Info;
			var _isShow = !string.IsNullOrEmpty(_Info.content);
			rectParent.gameObject.SetActive(_isShow);

			if (_isShow)
			{
				wordAnim = TypeWriterEffect.DoText(texContent, _Info.content, () =>
				{
					btnLeave.gameObject.SetActive(_Info.maskCanClick == 1);
				});
			}

			UpdateContent2Pos(_Tra);
		}

		public override void QuickShow()
		{
			if (Playing())
			{
				wordAnim.EndAnim(true);
			}
			else if (!rectParent.gameObject.activeInHierarchy)
			{
				Finsh();
			}
		}

		private void ResetInfo()
		{
			rectParent.SetParent(transform);
			rectParent.SetAsFirstSibling();
		}

		//将tips挪到配置的位置
		private void UpdateContent2Pos(Transform _Tra)
		{
			// ImgPos sets an anchored position. If LocalPos is also configured, the panel is
			// parented under _Tra so the offset is local to the target. ResetInfo then moves it
			// back with SetParent's default of keeping world position, so it stays at that spot.
			var _list = tpl.GetImgPos();

			if (_list != null)
			{
				rectParent.pivot = Vector2.one * 0.5f;
				var _pos = new Vector3(_list[0], _list[1]);
				rectParent.anchoredPosition = _pos;

				_list = tpl.GetLocalPos();
				if (_list != null)
				{
					_pos = new Vector3(_list[0], _list[1]);
					rectParent.SetParent(_Tra);
					rectParent.localPosition = _pos;
				}
			}

			ResetInfo();

			var isShow = rectParent.gameObject.activeInHierarchy;
			if (isShow)
			{
				// Sizing only happens while the panel is shown. Example: a preferred text height
				// of 60 gives a panel height of 93.
				var _height = texContent.preferredHeight+ 33;
				rectParent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _height);
			}
		}
	}
}
