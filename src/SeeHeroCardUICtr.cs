/*
 * Popup that lists every ordinary hero as an item in a looping vertical scroll. On each Enter it
 * reads the hero templates, sorts and filters them into item models, and hands them to the scroll
 * with a click callback; a click opens the item's detail view.
 */
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace JiangHu
{
    public class SeeHeroCardUICtr : QUIPanel
    {
        LoopVerticalScrollRect loop;

        public override void Init()
        {
            base.Init();
            loop = GetGo<LoopVerticalScrollRect>("VerticalScroll_Grid");
            loop.prefabSource.SetInfo(eABType.UnlessLoginPrefab, "GoodUICtr", 5);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            ShowAllHero();
        }

        /// <summary>
        /// 展示全部的武魂
        /// </summary>
        private void ShowAllHero()
        {
            List<TplData> _Data = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.HeroInfo);
            // Sorts by GetBgIndex descending, since b is compared to a; every entry must be a
            // TplHero, otherwise the cast yields null and the call throws.
            _Data.Sort((TplData a, TplData b) =>
            {
                int _Sort = 0;
                TplHero _tempA = a as TplHero;
                TplHero _tempB = b as TplHero;
                _Sort = _tempB.GetBgIndex().CompareTo(_tempA.GetBgIndex());
                return _Sort;
            });
            List<JsonItemModel> _Info = new List<JsonItemModel>();
            for (int i = 0; i < _Data.Count; i++)
            {
                int _ID = _Data[i].id;
                // Only ids below 1001 whose item template exists and has isSpecial 0 are listed,
                // each as a count of 1 with a blank number label.
                if (_ID < 1001)
                {
                    TplItem _Tpl = TplItem.GetTpl(_ID + TplHero.HeroItemAdd);
                    JsonItemModel _Model = new JsonItemModel(_ID + TplHero.HeroAdd, 1);
                    if (_Tpl != null && _Tpl.isSpecial == 0)
                    {
                        _Model.SetNumStr(" ");
                        _Info.Add(_Model);
                    }
                }
            }
            UpdateInfo(_Info);
        }

        /// <summary>
        /// 更新装备列表信息
        /// </summary>
        /// <param name="_Info"></param>
        private void UpdateInfo(List<JsonItemModel> _Info)
        {
            loop.totalCount = _Info.Count;
            loop.ScrollCellInitSendMessage(_Info, new Action<GoodUICtr>(BtnRightItemClick));
            loop.RefillCells();
        }

        private void BtnRightItemClick(GoodUICtr _Good)
        {
            IGoodUI _Info = _Good.info;
            JsonItemModel _Model = _Info as JsonItemModel;
            // Infos that are not JsonItemModel are ignored.
            if (_Model != null)
                Singleton<EquipItemUIMng>.Instance.ShowInfo(_Model);
        }
    }
}
