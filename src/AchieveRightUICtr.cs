/*
 * Holds the child achievement pools and shows only the one that matches the selected achievement
 * type. The type is mapped to an index: Hero to 0, Card to 1, and any other type to 2. That index
 * is the pool's position in the GetComponentsInChildren order, so the child order in the hierarchy
 * decides which pool serves which type.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace JiangHu
{
    public class AchieveRightUICtr : QUIBase
    {
        private AchievePoolUICtr[] arrayUICtr;
        public void Init()
        {
            // Without includeInactive, Unity returns only active components, so the pools must be
            // active when Init runs.
            arrayUICtr = GetComponentsInChildren<AchievePoolUICtr>();
            for (int i = 0; i < arrayUICtr.Length; i++)
            {
                var info = arrayUICtr[i];
                info.Init();
            }
        }

        public void UpdateInfo(eAchieveType _Type, List<TplAchievement> _List)
        {
            var realIndex = 0;
            if (_Type == eAchieveType.Hero)
            {
                realIndex = 0;
            }
            else if (_Type == eAchieveType.Card)
            {
                realIndex = 1;
            }
            else
            {
                realIndex = 2;
            }

            // Every non-matching pool is hidden, and only the matching pool receives the list.
            for (int i = 0; i < arrayUICtr.Length; i++)
            {
                var info = arrayUICtr[i];
                if (i == realIndex)
                {
                    info.Show(true);
                    info.UpdateInfo(_Type, _List);
                }
                else
                {
                    info.Show(false);
                }
            }
        }
    }
}
