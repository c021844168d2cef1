/*
 * Runs a stele map event that offers to grant one random special card power or to walk past.
 * UpdateInfo rolls the power id from TplCard.cardSpecialIds and builds the two options.
 * SelectClick either adds that power to a random owned card that lacks it or just leaves. Both
 * choices mark the event finished and notify the map manager.
 */
using System;
using System.Collections.Generic;

namespace JiangHu
{
    public class MapEventSteleUICtr : MapEventUICtr
    {

        /// <summary>
        /// Rolled in UpdateInfo and read in SelectClick, so UpdateInfo must run before a choice is
        /// made.
        /// </summary>
        private int powerId = 0;

        protected override TplMapEvent GetCurTpl()
        {
            return TplMapEvent.GetTpl(2);
        }
        public override void Init()
        {
            base.Init();
            SetSelectItemCount(2, false);
        }
        public override void UpdateInfo(MapItemData _Data)
        {
            base.UpdateInfo(_Data);

            // The rolled value is used as an index into cardSpecialIds.
            int index = QTool.RangeInt(TplCard.cardSpecialIds.Count, random);
            powerId = TplCard.cardSpecialIds[index];
            string descStr = "随机给予一张卡牌";
            DealCardPower deal = DealCardPowerFactroy.GetDeal(powerId);
            // When no power handler exists for the id, the text falls back to a fixed colored
            // label; SelectClick uses the same fallback when it reports the result.
            if (deal != null)
            {
                descStr += deal.GetEffectName();
            }
            else
            {
                descStr += QExtend.ChangeStrColor("共鸣", "#E83654FF");
            }
            descStr += "效果";

            List<MapEventSelectData> listSel = new List<MapEventSelectData>()
            {
                new MapEventSelectData().SetEffectType(eMapEventEffectType.SteleStudy).SetTexDescInfo(descStr),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.raoguoqu).SetTexDescInfo(GetSelectDescInfo(2))
            };
            UpdateSelectItem(listSel);
        }
        protected override void SelectClick(MapEventSelectData _Data)
        {
            switch (_Data.EffectType)
            {
                case eMapEventEffectType.SteleStudy:
                    {
                        var cards = Singleton<DreamPlayerMng>.Instance.GetAllCard();
                        List<CardModel> cardsCanStudy = new List<CardModel>();
                        // Only cards that do not already carry the power are candidates, so the
                        // same card never receives the power twice from here.
                        for (int i = 0; i < cards.Count; i++)
                        {
                            if (!cards[i].HaveBattleEffect(powerId))
                            {
                                cardsCanStudy.Add(cards[i]);
                            }
                        }
                        // One candidate is picked at random with the event's random source and
                        // receives the power.
                        int index = QTool.RangeInt(cardsCanStudy.Count, random);
                        cardsCanStudy[index].OpSpecialPower(powerId);

                        // The event is marked finished before the result message is shown.
                        eventData.SetState(eMapEventState.FinshSusNoClick);
                        MonoSingleton<DreamMapMng>.Instance.FinshMapEvent();

                        string infoStr = QExtend.ChangeStrColor(cardsCanStudy[index].GetName(), "#E83654FF") + "获得效果:";
                        DealCardPower deal = DealCardPowerFactroy.GetDeal(powerId);
                        infoStr += deal != null ? deal.GetEffectName() : QExtend.ChangeStrColor("共鸣", "#E83654FF");
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(infoStr);
                          
                        break;
                    }
                case eMapEventEffectType.raoguoqu:
                    {
                        eventData.SetState(eMapEventState.FinshSusNoClick);
                        MonoSingleton<DreamMapMng>.Instance.FinshMapEvent();
                        break;
                    }
            }
        }
    }
}
