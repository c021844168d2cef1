/*
 * Shows one buff's icon and count text. Init hides it, and UpdateUI shows it only while the buff's
 * uiCtr is set. GetWidth returns the text's preferred width plus the icon width less 20, so a row
 * of these can be laid out.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
	public class BuffItemUICtr : QUIBase
	{
		private Image imgIcon;

		private Text texDesc;

		private float normalLength;

		private Buff buff;

		public BuffItemUICtr()
		{
		}

		public void Init()
		{
			this.imgIcon = base.GetImg("ImgIcon");
			this.texDesc = base.GetTex("TexDesc");
			// Measured once from the prefab icon, before any sprite resizes it.
			this.normalLength = this.imgIcon.rectTransform.sizeDelta.x - 20f;
			this.ShowOrHide(false);
		}

		public void SetBuffInfo(Buff _Buff)
		{
			this.buff = _Buff;
			this.UpdateUI();
		}

		public void UpdateUI()
		{
			string buffCountInfo = this.buff.GetBuffCountInfo();
			this.texDesc.text = buffCountInfo;
			Sprite icon = this.buff.GetIcon();
			// With no icon, the previous sprite stays.
			if (null != icon)
			{
				this.imgIcon.sprite = icon;
				this.imgIcon.SetNativeSize();
			}
			this.ShowOrHide(null != this.buff.uiCtr);
		}

		public void ShowOrHide(bool _Show)
		{
			base.gameObject.SetActive(_Show);
		}

		public float GetWidth()
		{
			return this.texDesc.preferredWidth + this.normalLength;
		}
	}
}
