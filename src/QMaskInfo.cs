/*
 * Drives a clickable overlay built from a Button and the RawImage on that same object. Init must
 * run before the other methods, because it fills btnClose and listType, wires the click handler,
 * saves the image's starting color and hides the object. Show(List) copies the popup types; the
 * private Show then picks a fully transparent or the saved tint, moves the object to last sibling
 * and activates it. A click consults the optional del predicate and, if allowed, asks QUISingleton
 * to close the popup panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using XLua;
namespace JiangHu
{
    public class QMaskInfo : QUIBase
    {
		private static DelegateBridge _c__Hotfix0_ctor;
		
		
		
		
		private static DelegateBridge __Hotfix0_Init;
		
		
		
		private static DelegateBridge __Hotfix0_SetDelInfo;
		private static DelegateBridge __Hotfix0_Show;
		
		
		private static DelegateBridge __Hotfix0_Hide;
		
		
		private static DelegateBridge __Hotfix0_Clear;
		
		private static DelegateBridge __Hotfix1_Show;
		
		private static DelegateBridge __Hotfix0_GetFrosteImg;
		
		private static DelegateBridge __Hotfix0_BtnCloseClick;
		/// <summary>
		/// The Button found on this same GameObject, whose RawImage serves as the tinted overlay.
		/// </summary>
		private Button btnClose;

		/// <summary>
		/// A copy of the popup types passed to the last Show(List) call. These decide transparency
		/// and the close flag.
		/// </summary>
		private List<ePopupType> listType;
		/// <summary>
		/// The RawImage color captured in Init. The non-NoMask branch of Show restores it.
		/// </summary>
		private Color color;


		/// <summary>
		/// An optional gate checked on click: null or true lets the panel close, and false keeps it
		/// open.
		/// </summary>
		private System.Func<bool> del;

		private UnityEngine.UI.RawImage img;

        public QMaskInfo()
        {
            DelegateBridge __Hotfix_ctor = _c__Hotfix0_ctor;
            if (__Hotfix_ctor != null)
            {
                __Hotfix_ctor.__Gen_Delegate_Imp7(this);
            }
        }
        public void Init()
		{
			DelegateBridge __Hotfix_Init = __Hotfix0_Init;
			if (__Hotfix_Init != null)
			{
				__Hotfix_Init.__Gen_Delegate_Imp7(this);
				return;
			}
			// btnClose must be assigned before the GetFrosteImg call below, because that method
			// reads its RawImage from btnClose.
			this.btnClose = base.GetComponent<Button>();
			QExtend.AddEventOnBtnNoSound(this.btnClose, new UnityAction(this.BtnCloseClick));
			this.listType = new List<ePopupType>();
			this.color = this.GetFrosteImg().color;
			this.Hide();
		}
		
		/// <summary>
		/// Replaces any previous gate. Passing null removes the gate, so clicks always close.
		/// </summary>
		public void SetDelInfo(System.Func<bool> _Del)
		{
			DelegateBridge __Hotfix_SetDelInfo = __Hotfix0_SetDelInfo;
			if (__Hotfix_SetDelInfo != null)
			{
				__Hotfix_SetDelInfo.__Gen_Delegate_Imp8(this, _Del);
				return;
			}
			this.del = _Del;
		}

		public void Show(List<ePopupType> _Type)
		{
			DelegateBridge __Hotfix_Show = __Hotfix0_Show;
			if (__Hotfix_Show != null)
			{
				__Hotfix_Show.__Gen_Delegate_Imp8(this, _Type);
				return;
			}
			// Clearing first and then adding keeps a private copy, so later changes to the
			// caller's list do not affect this mask. A null _Type throws in AddRange.
			this.listType.Clear();
			this.listType.AddRange(_Type);
			this.Show();
		}

		public void Hide()
		{
			DelegateBridge __Hotfix_Hide = __Hotfix0_Hide;
			if (__Hotfix_Hide != null)
			{
				__Hotfix_Hide.__Gen_Delegate_Imp7(this);
				return;
			}
			base.gameObject.SetActive(false);
		}

		/// <summary>
		/// Empties the stored types and destroys the whole GameObject, so the instance cannot be
		/// shown again after this.
		/// </summary>
		public void Clear()
		{
			DelegateBridge __Hotfix_Clear = __Hotfix0_Clear;
			if (__Hotfix_Clear != null)
			{
				__Hotfix_Clear.__Gen_Delegate_Imp7(this);
				return;
			}
			this.listType.Clear();
			GameObject.DestroyObject(base.gameObject);
		}

		private void Show()
		{
			DelegateBridge __Hotfix_Show = __Hotfix1_Show;
			if (__Hotfix_Show != null)
			{
				__Hotfix_Show.__Gen_Delegate_Imp7(this);
				return;
			}
			// For NoMask, only alpha is forced to 0 and the current RGB is kept. For example, a
			// saved color with alpha 0.5 becomes alpha 0, but the overlay still receives clicks.
			if (this.listType.Contains(ePopupType.NoMask))
			{
				this.GetFrosteImg().texture = null;
				Color color = this.GetFrosteImg().color;
				color.a = 0;
				this.GetFrosteImg().color = color;
			}
			else
			{
				// Any other type list restores the color saved in Init, undoing an earlier NoMask
				// show.
				this.GetFrosteImg().texture = null;
				this.GetFrosteImg().color = this.color;
			}
			
			// Moving to last sibling draws the overlay above its siblings under the same parent
			// before it is activated.
			base.transform.SetAsLastSibling();
			base.gameObject.SetActive(true);
		}

		private RawImage GetFrosteImg()
		{
			DelegateBridge __Hotfix_GetFrosteImg = __Hotfix0_GetFrosteImg;
			if (__Hotfix_GetFrosteImg != null)
			{
				return __Hotfix_GetFrosteImg.__Gen_Delegate_Imp139(this);
			}
			// The lookup is cached after the first success. Unity null means no RawImage was
			// found, and then the search repeats on each call.
			if (img == null)
			{
				img = this.btnClose.GetComponent<RawImage>();
			}
			return img;
		}

		public void BtnCloseClick()
		{
			DelegateBridge __Hotfix_BtnCloseClick = __Hotfix0_BtnCloseClick;
			if (__Hotfix_BtnCloseClick != null)
			{
				__Hotfix_BtnCloseClick.__Gen_Delegate_Imp7(this);
				return;
			}
			if (this.del == null || this.del())
			{
				// The flag passed on is true only when the stored types include CloseUpdate.
				MonoSingleton<QUISingleton>.Instance.ClosePopupPanel(this.listType.Contains(ePopupType.CloseUpdate));
			}
		}
	}
}
