/*
 * Shows up to five reward icons built from item, map and equipment lists, and in dream mode flies
 * them away on close before calling a finish callback. NormalShowInfo and DreamShowInfo open the
 * popup with four arguments in a fixed order: items, maps, equipment and the callback. Enter
 * merges the lists, grows or trims the pooled GoodUICtr instances through InsGoodUI, and fills the
 * first ones. Exit uses the shown count and the callback saved by Enter.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class GetNormalRewardUICtr : QUIPanel
    {
        #region ========== 变量 ==========
        /// <summary>
        /// Cap on icons shown; rewards past the first five in merged order are not displayed.
        /// </summary>
        int maxCount = 5;

        /// <summary>
        /// Pool of icon controllers under parent. It only grows; entries past the current count are
        /// cleared, not destroyed.
        /// </summary>
        List<GoodUICtr> lists;

        GameObject goPrefab;

        RectTransform parent;

        int showCount;

        Action delFinsh;
        #endregion

        #region ========== 函数 ==========
        public override void Init()
        {
            base.Init();

            goPrefab = QLoad.LoadGo(eABType.UnlessLoginPrefab, "GoodUICtr");

            parent = GetTra("parent") as RectTransform;

            lists = new List<GoodUICtr>();
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            if (_Arg.Length < 0) return;

            List<JsonItemModel> _Items = _Arg[0] as List<JsonItemModel>;
            List<JsonMapModel> _Maps = _Arg[1] as List<JsonMapModel>;
            List<JsonEquipModel> _Equips = _Arg[2] as List<JsonEquipModel>;

            delFinsh = _Arg[3] as Action;

            List<IGoodUI> _GoodUIInfos = new List<IGoodUI>();

            if (_Items != null && 0 < _Items.Count)
            {
                for (int i = 0; i < _Items.Count; i++)
                {
                    _GoodUIInfos.Add(_Items[i]);
                }
            }

            if (_Maps != null && 0 < _Maps.Count)
            {
                for (int i = 0; i < _Maps.Count; i++)
                {
                    _GoodUIInfos.Add(_Maps[i]);
                }
            }

            if (_Equips != null && 0 < _Equips.Count)
            {
                for (int i = 0; i < _Equips.Count; i++)
                {
                    _GoodUIInfos.Add(_Equips[i]);
                }
            }

            // Example: 3 items and 4 maps give 7 entries, so the 3 items and the first 2 maps are
            // shown.
            showCount = Math.Min(maxCount, _GoodUIInfos.Count);

            InsGoodUI(showCount);

            for (int i = 0; i < showCount; i++)
            {
                IGoodUI good = _GoodUIInfos[i];
                lists[i].ShowInfo(good);
                lists[i].ShowGoodName(true);

                // Equipment of either model type hides the count label.
                if (good is EquipModel)
                {
                    lists[i].ShowOrHideCount(false);
                }
                else if (good is JsonEquipModel)
                {
                    lists[i].ShowOrHideCount(false);
                }
            }
        }

        public override void Exit()
        {
            base.Exit();

            // Outside a dream, or during a dream battle, nothing animates and delFinsh is not
            // called here.
            if (MonoSingleton<DreamMapMng>.Instance.OnDreaming() && !MonoSingleton<DreamBattleMng>.Instance.IsBattling())
            {
                // Each shown icon is put back under parent at full scale, then handed to the dream
                // map's animation.
                for (int i = showCount - 1; 0 <= i; i--)
                {
                    lists[i].ShowGoodName(false);

                    Transform _Tra = lists[i].transform;

                    ResetInfo(_Tra);

                    MonoSingleton<DreamMapMng>.Instance.GoodUIAnim(_Tra, parent);
                }

                // The callback fires 0.1 seconds after the card animation time reported by the
                // dream map manager.
                QTool.WaitTime(MonoSingleton<DreamMapMng>.Instance.GetCardAnimTimer() + 0.1f, delFinsh);
            }
        }

        public static void NormalShowInfo(List<JsonItemModel> items, List<JsonMapModel> maps, List<JsonEquipModel> equips)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.DreamAndGamePrefab, QUIName_DreamAndGame.GetNormalRewardUICtr.ToString(), items, maps, equips, null);
        }

        /// <summary>
        /// Passes no equipment list; _Finsh becomes the callback Exit later runs.
        /// </summary>
        public static void DreamShowInfo(List<JsonItemModel> items, List<JsonMapModel> maps, Action _Finsh)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.DreamAndGamePrefab, QUIName_DreamAndGame.GetNormalRewardUICtr.ToString(), items, maps, null, _Finsh);
        }

        /// <summary>
        /// Puts an icon back under parent at scale 1 and at the end of the sibling order.
        /// </summary>
        void ResetInfo(Transform _Tra)
        {
            _Tra.SetParent(parent);
            _Tra.localScale = Vector3.one;
            _Tra.SetAsLastSibling();
        }

        /// <summary>
        /// Example: with 2 pooled icons and a count of 4, two new ones are instantiated and
        /// initialised. With a count of 1, icon 1 gets RemoveGood(true) but stays in the list for
        /// reuse.
        /// </summary>
        void InsGoodUI(int _Count)
        {
            int _OldCount = lists.Count;

            if (_OldCount < _Count)
            {
                for (int i = _OldCount; i < _Count; i++)
                {
                    GoodUICtr _U = GameObject.Instantiate(goPrefab, parent).GetComponent<GoodUICtr>();
                    lists.Add(_U);
                    _U.Init(GoodUICtr.NormalShowInfo);
                }
            }
            else if (_Count < _OldCount)
            {
                for (int i = _Count; i < _OldCount; i++)
                {
                    lists[i].RemoveGood(true);
                }
            }

            // Calling ResetInfo in index order leaves the shown icons as the last siblings, in
            // list order.
            for (int i = 0; i < _Count; i++)
            {
                ResetInfo(lists[i].transform);
            }

            QExtend.ForceRebuildLayoutImmediate(parent);
        }
        #endregion
    }
}
