/*
 * Shows one selectable slot per team and reports the player's pick to whoever opened the panel.
 * The first Enter builds the slot items from a loaded prefab under "Parent" and wires each one to
 * a shared selection handler. Later Enters reuse those items. Each Enter reads the callback and
 * the current team index from its arguments, then refreshes the slots from the player's team data.
 * A pick calls the stored callback with the slot index and hero list, then closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
namespace JiangHu
{
    public class ArmySelectUICtr : QUIPanel
    {
        RectTransform parent;
        List<ArmyItemUICtr> list;

        int uiLength;

        /// <summary>
        /// Set from the first Enter argument; every item's selection handler forwards to it, so it
        /// must be assigned before the player can click.
        /// </summary>
        Action<int, List<int>> del;

        GameObject prefab;
        int curTeamIndex;

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
           

            // InitSomeInfo calls its continuation synchronously at its end, so realEnter runs on
            // both branches; the null list only marks that items are not built yet.
            if (list == null)
                InitSomeInfo(() =>
                {
                    realEnter(_Arg);
                });
            else
            {
                realEnter(_Arg);
            }
        }

        public override void UpdatePanel()
        {
            bool isHide = true;
            for (int i = 0; i < JsonTeamModel.MaxTeamLength; i++)
            {
                // A team counts as empty unless some hero id is above zero; for example {0,0,7} is
                // shown, while {0,0,0} or a null list is hidden.
                isHide = true;
                var listHero = Singleton<GamePlayerMng>.Instance.GetArmyHeros(i);
                for (int j = 0; listHero != null && j < listHero.Count; j++)
                {
                    if (0 < listHero[j])
                    {
                        isHide = false;
                        break;
                    }
                }

                if (isHide)
                {
                    list[i].HideInfo();
                }
                else
                {
                    list[i].UpdateInfo(listHero, i == curTeamIndex);
                }
            }
            // Every refresh returns the item container to its local origin.
            parent.localPosition = Vector3.zero;
        }

        void realEnter(params object[] _Arg)
        {
            // Expected arguments are [0] the callback and [1] a boxed int team index; with no
            // arguments the previous callback and index are kept.
            if (0 < _Arg.Length)
            {
                del = _Arg[0] as Action<int, List<int>>;
                curTeamIndex = (int)_Arg[1];
            }
            UpdatePanel();
        }

        void InitSomeInfo(Action _Finsh)
        {
            parent = (RectTransform)GetGo("Parent").transform;
            prefab = QLoad.LoadGo(eABType.GamePrefab, "AymyItem");
            list = new List<ArmyItemUICtr>();
            for (int i = 0; i < 4; i++)
            {
                var go = UnityEngine.Object.Instantiate(prefab, parent);
                var ctr = go.GetComponent<ArmyItemUICtr>();
                list.Add(ctr);
            }
            uiLength = list.Count;

            for (int i = 0; i < uiLength; i++)
            {
                // Each item gets its own index, and a selection both reports that index to the
                // caller and closes the panel.
                list[i].Init(i, (index, info) =>
                {
                    del(index, info);
                    CloseSelf();
                });
            }
            _Finsh();
        }
    }
}
