/*
 * One icon-and-number view in the hand summary row. UpdateInfo loads the sprite named after the
 * pair's code and shows the number only when it is positive. HideAnim scales the image and text up
 * to three times their base scale of 0.8 while fading them out. Before reuse, ResetState cancels
 * those tweens unless the scale tween is still playing, and its return value tells the caller
 * whether the content may be replaced.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
	public class AttackInfoItem : QUIBase
	{
		private Text texCount;

		private Image imgAtk;

		/// <summary>
		/// Base scale applied to both the image and the text.
		/// </summary>
		private float localScale;

		private Tweener scale1;

		private Tweener scale2;

		private Tweener fade1;

		private Tweener fade2;

		public AttackInfoItem()
		{
			this.localScale = 0.8f;
		}

		public void Init()
		{
			this.imgAtk = base.GetImg("ImgAtk");
			this.texCount = base.GetTex("texCount");
		}

		public void UpdateInfo(int[] _Info)
		{
			Sprite sprite = QLoad.LoadSprite(eABType.DreamSprite, "npcActionState" + _Info[0]);
			this.imgAtk.sprite = sprite;
			this.imgAtk.SetNativeSize();
			string text = string.Empty;
			if (0 < _Info[1])
			{
				text = _Info[1].ToString();
			}
			this.texCount.text = text;
		}

		private void SetScale(float _Scale)
		{
			this.imgAtk.transform.localScale = this.localScale * Vector2.one;
			this.texCount.transform.localScale = this.localScale * Vector2.one;
		}

		public void ShowOrHide(bool _Value)
		{
			base.gameObject.SetActive(_Value);
		}

		public bool ResetState()
		{
			// Only the image's scale tween decides whether the view counts as busy.
			bool flag = this.scale1 != null && this.scale1.IsPlaying();
			this.imgAtk.color = Color.white;
			this.texCount.color = Color.white;
			if (!flag)
			{
				this.ClearAnim();
				this.SetScale(this.localScale);
			}
			return flag;
		}

		/// <summary>
		/// Kills all four tweens without completing them and drops the references, so a later
		/// ResetState sees no running tween.
		/// </summary>
		private void ClearAnim()
		{
			if (this.scale1 != null)
			{
				this.scale1.Kill(false);
			}
			if (this.scale2 != null)
			{
				this.scale2.Kill(false);
			}
			if (this.fade1 != null)
			{
				this.fade1.Kill(false);
			}
			if (this.fade2 != null)
			{
				this.fade2.Kill(false);
			}
			this.scale1 = null;
			this.scale2 = null;
			this.fade1 = null;
			this.fade2 = null;
		}

		public void HideAnim()
		{
			this.SetScale(this.localScale);
			this.AnimInfo(false);
		}

		private void AnimInfo(bool _Show)
		{
			// Hiding targets scale 2.4 (0.8 × 3) and alpha 0; the fade takes 0.2 s and the scale
			// 0.25 s, so the view is invisible before it stops growing.
			float num = _Show ? this.localScale : (this.localScale * 3f);
			float alpha = (float)(_Show ? 1 : 0);
			this.scale1 = this.imgAtk.transform.DOScale(num, 0.25f).SetEase(Ease.Linear);
			this.scale2 = this.texCount.transform.DOScale(num, 0.25f).SetEase(Ease.Linear);
			this.fade1 = this.imgAtk.DOFade(alpha, 0.2f).SetEase(Ease.Linear);
			this.fade2 = this.texCount.DOFade(alpha, 0.2f).SetEase(Ease.Linear);
		}
	}
}
