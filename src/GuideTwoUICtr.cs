/*
 * Guides with a pet spine character placed beside a target UI transform, plus a speech tips panel.
 * Show hides the tips, runs UpdateType2 to pick a pose from the target's screen position and place
 * the spine, then hides the spine. After a 0.5 s delay tagged with id, it shows and types the
 * content, runs UpdateTypePos to recompute the pose and place the tips beside the spine, and fades
 * the spine in. Hide kills the tagged delay and the fade tween and hides the spine. The spine is
 * created once and reused on later shows.
 */
#region

using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace JiangHu
{
	/// <summary>
	/// 萌宠引导
	/// </summary>
	public class GuideTwoUICtr : GuideUICommon
	{
		/// <summary>
		/// Member names become animation names through ToString in UpdateType2, so renaming a
		/// member changes which animation plays; None is only the initial value.
		/// </summary>
		public enum eSpineType
		{
			standby,
			standdown,
			standup,
			None,
		}

		private Transform spineParent; //萌宠挂点

		private RectTransform rectParent; //tips

		private Image imgEffect; //光圈

		private Text texContent; //tips文本

		private QSpineNormalCtr spine; //萌宠

		private eSpineType spineType = eSpineType.None;

		private TplTutorial tpl;

		/// <summary>
		/// Passed to QTool.WaitTime in Show and to DOTween.Kill in Hide, which kills tweens
		/// carrying this id.
		/// </summary>
		private string id = "guideTwo";

		/// <summary>
		/// Fade-in tween started by ShowOrHideSpine; it is kept so Hide can kill it.
		/// </summary>
		private Tweener tw1;

		protected override void RealInit()
		{
			base.RealInit();
			rectParent = GetTra("typeParent") as RectTransform;
			imgEffect = GetImg("imgEffect");
			texContent = GetTex("texContent");

			spineParent = QTool.GetGuideUIRoot();

			//光圈闪烁
			imgEffect.DOFade(0.2f, 1).SetEase(Ease.InOutCubic).SetLoops(-1, LoopType.Yoyo);
		}

		public override void Show(TplTutorial _Info, Transform _Tra)
		{
			base.Show(_Info, _Tra);
			tpl = _Info;
			rectParent.gameObject.SetActive(false);
			UpdateType2(_Tra);
			ShowOrHideSpine(false);

			//tip文字延迟，等UI放正确位置
			QTool.WaitTime(0.5f, () =>
			{
				var _isShow = !string.IsNullOrEmpty(_Info.content);
				rectParent.gameObject.SetActive(_isShow);

				if (_isShow)
				{
					TypeWriterEffect.DoText(texContent, _Info.content, null);
				}

				UpdateTypePos(_Tra);
				ShowOrHideSpine(true);
			}, id);
		}

		public override void Hide()
		{
			base.Hide();

			DG.Tweening.DOTween.Kill(id);

			ShowOrHideSpine(false);

			if (tw1 != null)
			{
				tw1.Kill();
				tw1 = null;
			}
		}

		private void UpdateInfo(Vector3 _LocalPos)
		{
			var _height = GetContentHeight();
			rectParent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _height);
			rectParent.anchoredPosition = _LocalPos;
		}

		/// <summary>
		/// The result is the text's preferred height plus 33 padding. It both sizes the panel and
		/// sets how far the panel sits from the spine.
		/// </summary>
		public float GetContentHeight()
		{
			return texContent.preferredHeight + 33;
		}

		//把信息挪到模型上方，做出姿态
		private void UpdateType2(Transform _Tra)
		{
			// Top zone (screen Y above scene height minus GetChangeHeight) gives standup, shifted
			// down. Bottom zone gives standdown, shifted up. Otherwise standby, shifted right near
			// the left edge, else left, falling back to right if left would cross the threshold.
			// Offsets are a quarter of the target Image's size, or zero without one. Example: a
			// 200-wide image gives 50; at screen x 120 with change width 100, 120-50=70 < 100, so
			// it flips right.
			var _pos = QTool.GetUICamera().WorldToScreenPoint(_Tra.position);
			var _isChangeLeftRight = _pos.x < this.GetChangeWidth();
			var _newPos = Vector3.zero;

			var _temImg = _Tra.GetComponent<Image>();
			var _offsetX = 0f;
			var _offsetY = 0f;
			if (_temImg != null)
			{
				_offsetX = _temImg.rectTransform.sizeDelta.x / 4;
				_offsetY = _temImg.rectTransform.sizeDelta.y / 4;
			}

			if (QTool.GetSceneHeigth() - GetChangeHeight() < _pos.y)
			{
				_newPos = Vector3.down * _offsetY;
				spineType = eSpineType.standup;
			}
			else if (_pos.y < GetChangeHeight())
			{
				_newPos = Vector3.up * _offsetY;
				spineType = eSpineType.standdown;
			}
			else
			{
				if (_isChangeLeftRight)
				{
					_newPos = Vector3.right * _offsetX;
				}
				else
				{
					_newPos = Vector3.left * _offsetX;
					if ((_pos.x - _offsetX) < this.GetChangeWidth())
					{
						_isChangeLeftRight = true;
						_newPos = Vector3.right * _offsetX;
					}
				}

				spineType = eSpineType.standby;
			}

			// Runs only on the first call. It creates the spine, moves the halo onto it so they
			// move together, and speeds playback 1.5x.
			if (spine == null)
			{
				spine = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.UnlessLoginSpine, "xiaojingling_SkeletonData");
				imgEffect.transform.SetParent(spine.transform);
				imgEffect.transform.localPosition = Vector3.zero;

				spine.SetTimeScale(1.5f);
			}

			spine.SetParent(spineParent, false);
			spine.transform.localScale = Vector3.one;

			// The spine is first placed at the target's point and the offset is then added to its
			// own position, so the offset is relative to the target.
			var _localPos = QTool.GetUIParent().transform.InverseTransformPoint(_Tra.position);
			spine.SetPos(_localPos, Space.World);
			spine.SetDir(_isChangeLeftRight);

			_newPos = _newPos + spine.GetSpinePos(Space.World);
			spine.SetPos(_newPos, Space.World);
			spine.PlayAnim(spineType.ToString(), true);
		}

		//tips放正确位置
		private void UpdateTypePos(Transform _Tra)
		{
			// Repeats UpdateType2's pose choice and also derives the tips offset. The top and
			// middle zones put the tips below the spine by spine height plus content height; the
			// bottom zone puts them above. Horizontally, the tips move half the spine width toward
			// the facing side. Example: spine height 100 and content height 93 place the tips 193
			// below the spine in the top zone.
			var _pos = QTool.GetUICamera().WorldToScreenPoint(_Tra.position);
			var _isChangeLeftRight = _pos.x < this.GetChangeWidth();
			var _newPos = Vector3.zero;

			var _temImg = _Tra.GetComponent<Image>();
			float _offsetX = 0f;
			float _offsetY = 0f;
			
			// The spine is read before any null check. Show always runs UpdateType2, which creates
			// it, before this method.
			var _width = spine.GetWidth() * 0.5f;
			var _height = spine.GetHeigth();

			if (_temImg != null)
			{
				_offsetX = _temImg.rectTransform.sizeDelta.x / 4;
				_offsetY = _temImg.rectTransform.sizeDelta.y / 4;
			}

			if (QTool.GetSceneHeigth() - GetChangeHeight() < _pos.y)
			{
				_newPos = Vector3.down * _offsetY;
				spineType = eSpineType.standup;

				_height = -_height - GetContentHeight();
			}
			else if (_pos.y < GetChangeHeight())
			{
				_newPos = Vector3.up * _offsetY;
				spineType = eSpineType.standdown;
				_height = _height + GetContentHeight();
			}
			else
			{
				if (_isChangeLeftRight)
				{
					_newPos = Vector3.right * _offsetX;
				}
				else
				{
					_newPos = Vector3.left * _offsetX;
					if ((_pos.x - _offsetX) < this.GetChangeWidth())
					{
						_isChangeLeftRight = true;
						_newPos = Vector3.right * _offsetX;
					}
				}

				spineType = eSpineType.standby;
				_height = -_height - GetContentHeight();
			}

			if (spine != null)
			{
				spine.SetParent(spineParent, false);
				var _localPos = QTool.GetUIParent().transform.InverseTransformPoint(_Tra.position);
				spine.SetPos(_localPos, Space.World);
				spine.SetDir(_isChangeLeftRight);

				_newPos = _newPos + spine.GetSpinePos(Space.World);
				spine.SetPos(_newPos, Space.World);
			}

			_width = _isChangeLeftRight ? _width : -_width;
			_newPos = spine.GetSpinePos(Space.World);

			_newPos.y = _newPos.y + _height;
			_newPos.x = _newPos.x + _width;
			UpdateInfo(_newPos);

			// A configured ImgPos overrides the computed place. A LocalPos then sets it relative
			// to _Tra before ResetInfo brings the panel back under this view.
			var _list = tpl.GetImgPos();

			if (_list != null)
			{
				rectParent.pivot = Vector2.one * 0.5f;
				_newPos = new Vector3(_list[0], _list[1], 0);
				rectParent.localPosition = _newPos;

				_list = tpl.GetLocalPos();
				if (_list != null)
				{
					_newPos = new Vector3(_list[0], _list[1]);
					rectParent.SetParent(_Tra);
					rectParent.localPosition = _newPos;
				}
			}

			ResetInfo();

			// A configured spinePos moves the spine last, overriding every computed placement;
			// indices 0 and 1 are both read.
			if (tpl.spinePos != null && 0 < tpl.spinePos.Count)
			{
				_newPos = new Vector3(tpl.spinePos[0], tpl.spinePos[1], 0);
				spine.SetPos(_newPos, Space.World);
			}
		}

		private void ResetInfo()
		{
			rectParent.SetParent(transform);
			rectParent.SetAsFirstSibling();
		}

		/// <summary>
		/// The halo follows the spine's visibility. On show, the spine fades to 0 and then to 1,
		/// and that fade-in is kept in tw1 so Hide can stop it.
		/// </summary>
		private void ShowOrHideSpine(bool _Show)
		{
			imgEffect.gameObject.SetActive(_Show);
			if (spine != null)
			{
				spine.ShowOrHide(_Show);

				if (_Show)
				{
					//baby出现动画
					spine.DoFade(0, true);
					tw1 = spine.DoFade(1, false);
				}
			}
		}
	}
}
