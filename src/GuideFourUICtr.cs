/*
 * Drives a branching tutorial dialog. Show loads a dialog record by id, and UpdateDialog hides the
 * three choice buttons and types the content out. Only when the typing finishes are the choice
 * labels filled, and each button is shown just if its choice text is non-empty. A choice button
 * passes its result id to ChoiceClick, which either loads that next dialog and repeats the cycle
 * or, on zero, finishes the guide. The infoShow button cuts a running typing animation short.
 */
#region

using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace JiangHu
{
	/// <summary>
	/// 对话
	/// </summary>
	public class GuideFourUICtr : GuideUICommon
	{
		private Button btn1; //选项按钮

		private Button btn2; //选项按钮

		private Button btn3; //选项按钮

		private Text  tex1; //选项文本

		private Text tex2; //选项文本

		private Text tex3; //选项文本

		/// <summary>
		/// Current dialog record; it is replaced on every non-zero choice, so the result fields
		/// read by the buttons always belong to the dialog on screen.
		/// </summary>
		private TplDialog dialog;
		private Image imgUp; //手指

		private Image imgAnim; // 动画光圈

		private Text texInfo;

		protected override void RealInit()
		{
			base.RealInit();
			btn1 = this.InitBtnHaveSound("btn1", BtnOneClick);
			btn2 = this.InitBtnHaveSound("btn2", BtnTwoClick);
			btn3 = this.InitBtnHaveSound("btn3", BtnThreeClick);
			tex1 = this.GetTex("tex1");
			tex2 = this.GetTex("tex2");
			tex3 = this.GetTex("tex3");
			texInfo = this.GetTex("texContent");

			imgUp = this.GetImg("imgUp");
			imgAnim = this.GetImg("imgAnim");

			this.InitBtnHaveSound("infoShow", BtnOtherClick);
			// The starting local Y is captured so the looping tween bobs the finger between that
			// height and 10 units above it.
			var worldPos = imgUp.transform.localPosition;
			var _y = worldPos.y;
			imgUp.SetNativeSize();

			//指引箭头动画
			imgUp.transform.DOLocalMoveY(_y + 10, 0.4f).SetEase(Ease.InOutCubic).SetLoops(-1, LoopType.Yoyo);
			imgAnim.DOFade(0.2f, 2).SetEase(Ease.InOutCubic).SetLoops(-1, LoopType.Yoyo);
		}

		public override void Show(TplTutorial _Info, Transform _Tra)
		{
			base.Show(_Info, _Tra);
			dialog = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Dialog, _Info.dialogId) as TplDialog;
			UpdateDialog();
		}

		private void UpdateDialog()
		{
			btn1.gameObject.SetActive(false);
			btn2.gameObject.SetActive(false);
			btn3.gameObject.SetActive(false);
			texInfo.text = string.Empty;

			wordAnim = TypeWriterEffect.DoText(texInfo, dialog.content, () =>
			{
				tex1.text = dialog.choice1;
				tex2.text = dialog.choice2;
				tex3.text = dialog.choice3;

				btn1.gameObject.SetActive(!string.IsNullOrEmpty(dialog.choice1));
				btn2.gameObject.SetActive(!string.IsNullOrEmpty(dialog.choice2));
				btn3.gameObject.SetActive(!string.IsNullOrEmpty(dialog.choice3));
			});
		}

		private void BtnOneClick()
		{
			ChoiceClick(dialog.result1);
		}

		private void BtnTwoClick()
		{
			ChoiceClick(dialog.result2);
		}

		private void BtnThreeClick()
		{
			ChoiceClick(dialog.result3);
		}

		/// <summary>
		/// A result of 0 ends this tutorial step; any other value is treated as the id of the next
		/// dialog.
		/// </summary>
		private void ChoiceClick(int _Content)
		{
			if (_Content != 0)
			{
				dialog = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Dialog, _Content) as TplDialog;
				UpdateDialog();
			}
			else
			{
				Finsh();
			}
		}

		//动画效果的点击
		private void BtnOtherClick()
		{
			if (wordAnim != null && wordAnim.isPlaying)
			{
				wordAnim.EndAnim(true);
			}
		}
	}
}
