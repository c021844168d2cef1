/*
 * Keeps a row of card views at the top, which grows on demand from the useCardItem prefab.
 * UpdateCardBuff sizes the pool to the given list and fills each view. updateTopInfo adds views
 * when the pool is too small, otherwise hides those past the requested count, and rebuilds the
 * layout. GetNextPos gives the position of a view in that row. Init must run first, since it
 * creates the pool and loads the prefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
	public class TopCardInfoUICtr : QUIBase
	{
		private GameObject goPrefab;

		private List<BaseCardUICtr> listCardBuff;

		private RectTransform rect;

		public TopCardInfoUICtr()
		{
		}

		public void Init()
		{
			this.rect = (base.transform as RectTransform);
			this.goPrefab = QLoad.LoadGo(eABType.DreamPrefab, "useCardItem");
			this.listCardBuff = new List<BaseCardUICtr>();
			this.updateTopInfo(0);
		}

		public void BattlingStart()
		{
			this.updateTopInfo(0);
		}

		public void UpdateCardBuff(List<IOtherCard> _Cards)
		{
			this.updateTopInfo(_Cards.Count);
			for (int i = 0; i < _Cards.Count; i++)
			{
				this.listCardBuff[i].ShowInfo(_Cards[i]);
			}
		}

		public Vector3 GetNextPos()
		{
			// Asking for one entry makes sure at least one view exists, so the indexes below are
			// in range.
			this.updateTopInfo(1);
			int showCount = this.GetShowCount();
			int count = this.listCardBuff.Count;
			// With fewer active views than views, it returns the view at the active count minus
			// one, clamped to 0; for example, 3 views with 2 active give index 1. Otherwise it
			// returns the last view.
			if (showCount < count)
			{
				int num = showCount - 1;
				if (num < 0)
				{
					num = 0;
				}
				return this.listCardBuff[num].transform.position;
			}
			return this.listCardBuff[count - 1].transform.position;
		}

		private int GetShowCount()
		{
			int num = 0;
			for (int i = 0; i < this.listCardBuff.Count; i++)
			{
				// activeInHierarchy is used here, so a hidden parent makes every view count as
				// inactive.
				if (this.listCardBuff[i].gameObject.activeInHierarchy)
				{
					num++;
				}
			}
			return num;
		}

		private void updateTopInfo(int _Count)
		{
			int count = this.listCardBuff.Count;
			if (count < _Count)
			{
				for (int i = count; i < _Count; i++)
				{
					BaseCardUICtr component = UnityEngine.Object.Instantiate<GameObject>(this.goPrefab, this.rect).GetComponent<BaseCardUICtr>();
					// The layout is rebuilt before each new view's Init runs.
					this.rect.ForceRebuildLayoutImmediate();
					component.Init();
					this.listCardBuff.Add(component);
				}
			}
			else if (_Count < count)
			{
				for (int j = _Count; j < count; j++)
				{
					this.listCardBuff[j].HideInfo();
				}
				this.rect.ForceRebuildLayoutImmediate();
			}
			else
			{
				this.rect.ForceRebuildLayoutImmediate();
			}
		}
	}
}
