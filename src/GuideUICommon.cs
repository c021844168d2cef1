using System;
using UnityEngine;

namespace JiangHu {
	/// <summary>
	/// 普通引导ui.
	/// </summary>
	public class GuideUICommon : QUIBase {
		/// <summary>
		/// 打字动画.
		/// </summary>
		protected TypeWriterEffect wordAnim = null;
		/// <summary>
		/// 结束回调.
		/// </summary>
		private Action delFinsh;
		/// <summary>
		/// 宽增量.
		/// </summary>
		private float changeWidth = 0f;
		/// <summary>
		/// 高增量.
		/// </summary>
		private float changeHeight = 0f;
		/// <summary>
		/// 生成一个返回方法后续方法.
		/// </summary>
		/// <param name="_Del"></param>
		public void Init(Action _Del) {
			delFinsh = _Del;
			RealInit();
			// RealInit runs before Hide, so the component always starts hidden until Show.
			Hide();
		}
		/// <summary>
		/// 显示该组件.
		/// </summary>
		/// <param name="_Info">Info.</param>
		public virtual void Show(TplTutorial _Info, Transform _Tra) {
			gameObject.SetActive(true);
		}
		/// <summary>
		/// 隐藏该组件.
		/// </summary>
		public virtual void Hide() {
			gameObject.SetActive(false);
		}
		/// <summary>
		/// 是否正在播放.
		/// </summary>
		/// <returns><c>true</c>, if can skip was checked, <c>false</c> otherwise.</returns>
		public bool Playing() {
			return wordAnim != null && wordAnim.isPlaying;
		}
		/// <summary>
		/// 快速关闭.
		/// </summary>
		/// <param name="_DelFinsh">Del finsh.</param>
		public void WantClose(Action _DelFinsh) {
			if (Playing()) {
				// While typing is still playing, this only ends the animation and does not call
				// _DelFinsh, so a second call is needed to close.
				wordAnim.EndAnim();
			} else {
				_DelFinsh();
			}
		}
		/// <summary>
		/// 快速显示.
		/// </summary>
		public virtual void QuickShow() {
			if (Playing()) {
				wordAnim.EndAnim();
			}
		}
		/// <summary>
		/// 真正的视窗加载方法.
		/// </summary>
		protected virtual void RealInit() {
		}
		/// <summary>
		/// 完成后.
		/// </summary>
		protected void Finsh() {
			if (delFinsh != null) {
				delFinsh();
			}
		}
		/// <summary>
		/// 获取文字部分宽度.
		/// </summary>
		/// <returns>The change width.</returns>
		protected float GetChangeWidth() {
			// Zero marks "not yet computed". A scene width of 1920 caches 240. A zero width is
			// recomputed on every call.
			if (changeWidth == 0f) {
				changeWidth = 0.125f * QTool.GetSceneWidth();
			}
			return changeWidth;
		}
		/// <summary>
		/// 获取文字部分高度.
		/// </summary>
		/// <returns>The change height.</returns>
		protected float GetChangeHeight() {
			if (changeHeight == 0f) {
				// A scene height of 1080 caches 259.2.
				changeHeight = 0.24f * QTool.GetSceneHeigth();
			}
			return changeHeight;
		}
	}
}
