/*
 * A row of HeroItem tiles. Init loads the HeroItem prefab once, clones it _OneLineCount times
 * under parent, and initializes each clone with the shared sprites and callbacks. UpdateInfo fills
 * the leading tiles with the given ids and hides the rest; HideInfo hides the header and every
 * tile.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class HeroItems : QUIBase
    {
        #region UI
        private Image imgTop; 
        private GameObject prefab;
        #endregion

        #region Model
        private List<HeroItem> items;
        private int length;
        private RectTransform parent;
        #endregion

        public void Init(int _OneLineCount, Dictionary<eHeroItemBgType, Dictionary<eThreeQuationType, Sprite>> _Dic, System.Func<int, bool> _HaveColor, System.Func<bool> _ShowRed)
        {
            parent = GetTra("parent") as RectTransform;
            imgTop = GetImg("imgTop");
            // Loaded once and cloned for each tile.
            prefab = QLoad.LoadGo(eABType.GamePrefab, "HeroItem");
            length = _OneLineCount;
            items = new List<HeroItem>();

            for (int i = 0; i < length; i++)
            {
                var obj = GameObject.Instantiate(prefab, parent);
                var item = obj.GetComponent<HeroItem>();
                items.Add(item);
                item.Init(_Dic, _HaveColor, _ShowRed);
            }
        }

        public void SetClick(System.Action<HeroItem, int> _Click)
        {
            for (int i = 0; i < length; i++)
            {
                items[i].SetClick(_Click);
            }
        }

        /// <summary>
        /// Example: with five tiles and three ids, tiles 0 to 2 are filled and 3 and 4 hidden.
        /// </summary>
        public void UpdateInfo(List<int> _Model)
        {
            imgTop.gameObject.SetActive(true);
            int count = _Model.Count;
            for (int i = 0; i < count; i++)
            {
                items[i].UpdateInfo(_Model[i]);
            }
            for (int i = count; i < length; i++)
            {
                items[i].HideInfo();
            }

            // Rebuilds the parent's layout right away so the row's size matches the tiles just
            // shown or hidden.
            QExtend.ForceRebuildLayoutImmediate(parent);
        }

        public void HideInfo()
        {
            imgTop.gameObject.SetActive(false);
            for (int i = 0; i < length; i++)
            {
                items[i].HideInfo();
            }
        }

        public void UpdateRedPoint()
        {
            // Refreshes every tile, including hidden ones.
            for (int i = 0; i < items.Count; i++)
            {
                items[i].UpdateRedPoint();
            }
        }
    }
}
