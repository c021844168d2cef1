/*
 * Shows one tutorial message typed into the content text, with a bobbing finger and a pulsing
 * halo. Pressing the btnOneClick button finishes the guide at once, whether or not the typing has
 * ended.
 */
#region

using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace JiangHu
{
	/// <summary>
	/// 对话引导
	/// </summary>
	public class GuideOneUICtr : GuideUICommon
	{

		private Text texInfo;

		private Image imgUp; //手指

		private Image imgAnim; // 动画光圈

		protected override void RealInit()
		{
			base.RealInit();
			texInfo = this.GetTex("texContent");

			imgUp = this.GetImg("imgUp");
			imgAnim = this.GetImg("imgAnim");

			this.InitBtnHaveSound("btnOneClick", BtnOtherClick);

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
			texInfo.text = string.Empty;

			// No completion callback is passed, because only the button ends this step.
			wordAnim = TypeWriterEffect.DoText(texInfo, _Info.content, null);
		}

		//动画效果的点击
		private void BtnOtherClick()
		{
			Finsh();
		}
	}
}
