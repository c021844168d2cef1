/*
 * Popup for template 8 with two options: spend food to remove a card, or leave. Init builds both
 * option entries, UpdateInfo shows them, and SelectClick carries out the chosen one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 忘川河
    /// </summary>
    public class MapForgetWaterUICtr : MapEventUICtr
    {
        private List<MapEventSelectData> datas;
        private GameObject go;
        public MapForgetWaterUICtr() : base()
        {
        }
        protected override TplMapEvent GetCurTpl()
        {
            return TplMapEvent.GetTpl(8);
        }

        public override void Init()
        {
            // go is fetched before base.Init, so GetGoInfo already returns it if the base setup
            // asks for it.
            go = GetGo("goInfo");
            base.Init();
            SetSelectItemCount(2, false);

            // The discard option's food cost comes from the second and third entries of the
            // template's price1.
            datas = new List<MapEventSelectData>()
            {
                new MapEventSelectData().SetEffectType(eMapEventEffectType.DisCardInfo).SetUseInfo(eMapEventUseType.Food, map.price1[1], map.price1[2]).SetTexDescInfo(GetSelectDescInfo(1)),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.youguoqu).SetTexDescInfo(GetSelectDescInfo(2))
            };
        }

        protected override GameObject GetGoInfo()
        {
            return go;
        }

        public override void UpdateInfo(MapItemData _Data)
        {
            base.UpdateInfo(_Data);

            UpdateSelectItem(datas);
        }

        protected override void SelectClick(MapEventSelectData _Data)
        {

            switch (_Data.EffectType)
            {
                case eMapEventEffectType.DisCardInfo:
                    int _Price = GetPrice(_Data);
                    // OpFoodAnim is given the cost as a negative amount; when it returns false the
                    // not-enough-food message is shown and the card page is not opened.
                    if (DreamMapMng.Instance.OpFoodAnim(-_Price, 2))
                    {
                        // 打开卡牌选择
                        MapCardsPageUICtr.Open(eCardPageType.RemoveCard, (string _Str) => {
                            // After a card is removed the event is marked finished but still
                            // clickable, and the options are redrawn.
                            eventData.FinshEvent(eMapEventState.FinshSusCanClick);

                            UpdateSelectItem(datas);

                            QMoveInfoMng.Instance.ShowInfo(_Data, _Str);
                        }, 0);
                    }
                    else
                    {
                        QMoveInfoMng.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_Food) + QLangeage.GetStr(QLangeage.Common_NoEnough));
                    }

                    break;
                case eMapEventEffectType.youguoqu:

                    // Leaving only sets the state and finishes the map event, without calling
                    // FinshEvent.
                    eventData.SetState(eMapEventState.FinshSusCanClick);

                    DreamMapMng.Instance.FinshMapEvent();

                    break;
            }
        }

    }
}
