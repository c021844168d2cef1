/*
 * The base achievement pool owns a looping vertical scroll whose cells are "achieveDesItem"
 * prefabs. UpdateRealInfo sets the row count, sends the list to every cell, and refills the scroll
 * from the top. Subclasses override UpdateInfo to filter the list before passing it on.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class AchievePoolUICtr : QUIBase
    {
        private LoopVerticalScrollRect loop;

        public virtual void Init()
        {
            loop = GetGo<LoopVerticalScrollRect>("VerticalScroll_Grid");
            loop.prefabSource.SetInfo(eABType.GamePrefab, "achieveDesItem",5);
        }


        public virtual void UpdateInfo(eAchieveType _Type, List<TplAchievement> _List)
        {
            UpdateRealInfo(_List);
        }

        public void Show(bool _Value)
        {
            gameObject.SetActive(_Value);
        }

        protected void UpdateRealInfo(List<TplAchievement> _List)
        {
            gameObject.SetActive(true);
            // totalCount must be set before RefillCells so that cell indices stay inside the list.
            loop.totalCount = _List.Count;
            // This reaches each cell's ScrollCellInit, which keeps the list for later
            // ScrollCellIndex calls.
            loop.ScrollCellInitSendMessage(new object[] { _List });
            loop.RefillCells(0);
        }
    }
}
