/*
 * Plays a timed caption over a mask. Show restarts a coroutine that sets the caption, makes it
 * transparent and the mask 80% opaque, fades the text in, holds, then fades both out and finishes.
 * SetMask must be called before Show, since the coroutine writes imgMask's color directly.
 */
#region

using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace JiangHu
{
	/// <summary>
	/// 美术插入动画
	/// </summary>
	public class GuideSixUICtr : GuideUICommon
	{
		private Text texInfo; //动画描述

		private Image imgMask; //背景遮罩

		private Coroutine cor; //携程

		protected override void RealInit()
		{
			base.RealInit();
			texInfo = this.GetTex("texInfo");
		}

		//设置mask
		public void SetMask(Image img)
		{
			imgMask = img;
		}

		public override void Show(TplTutorial _Info, Transform _Tra)
		{
			base.Show(_Info, _Tra);
			if (cor != null)
			{
				StopCoroutine(cor);
			}

			cor = StartCoroutine(IeAnim(_Info.content));
		}

		//美术动画脚本
		private IEnumerator IeAnim(string _Info)
		{
			texInfo.text = _Info;

			var _c = texInfo.color;
			_c.a = 0;
			texInfo.color = _c;

			_c = imgMask.color;
			_c.a = 0.8f;
			imgMask.color = _c;

			//美术动画3秒，文本跟随美术的3秒
			yield return 0;

			texInfo.DOFade(1, 1).SetEase(Ease.InOutCubic);
			// The text fades in during the first of these two seconds and stays fully visible for
			// the second, so the whole sequence lasts about three seconds.
			yield return new WaitForSeconds(2);

			imgMask.DOFade(0, 1).SetEase(Ease.InOutCubic);
			texInfo.DOFade(0, 1).SetEase(Ease.InOutCubic);
			yield return new WaitForSeconds(1);

			Finsh();
			cor = null;
		}
	}
}
