/*
 * Runs the corpse map event as a two-choice panel. UpdateInfo fills two entries, CorpseOpen and
 * kuaguoqu, and SelectClick resolves the one the player picks. Picking kuaguoqu marks the event
 * finished and ends it at once. Picking CorpseOpen rolls one of three rewards (card, food or
 * gold), marks the event finished and passes the reward to MapEventDealMng, whose callback ends
 * the map event and shows the result.
 */
using System.Collections.Generic;

namespace JiangHu
{
    public class MapEventCorpseUICtr : MapEventUICtr
    {
        protected override TplMapEvent GetCurTpl()
        {
            return TplMapEvent.GetTpl(6);
        }

        public override void Init()
        {
            base.Init();
            // Two selection slots, one for each of the two entries that UpdateInfo builds.
            SetSelectItemCount(2, false);
        }

        public override void UpdateInfo(MapItemData _Data)
        {
            base.UpdateInfo(_Data);
            var _List = new List<MapEventSelectData>()
            {
                new MapEventSelectData().SetEffectType(eMapEventEffectType.CorpseOpen).SetTexDescInfo(GetSelectDescInfo(1)),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.kuaguoqu).SetTexDescInfo(GetSelectDescInfo(2)),
            };
            // Entry order sets which slot each choice fills: CorpseOpen comes first and kuaguoqu
            // second.
            UpdateSelectItem(_List);
        }

        protected override void SelectClick(MapEventSelectData _Data)
        {
            if (_Data.EffectType == eMapEventEffectType.kuaguoqu)
            {
                eventData.SetState(eMapEventState.FinshSusNoClick);
                MonoSingleton<DreamMapMng>.Instance.FinshMapEvent();
            }
            else if (_Data.EffectType == eMapEventEffectType.CorpseOpen)
            {
                // Next(0, 3) returns 0, 1 or 2, which picks the card, food or gold branch in turn.
                var _Rate = random.Next(0, 3);
                if (_Rate == 0)
                {
                    int _CardId = Singleton<CardLoadMng>.Instance.SpawnCardRange(false, random);
                    _Data = new MapEventSelectData().SetEffectType(eMapEventEffectType.ConCard, _CardId);
                }
                else if (_Rate == 1)
                {
                    // Next(1, 4) returns 1 to 3, so the power is always positive and the text gets
                    // a plus sign, such as "+2".
                    int _Power = random.Next(1, 4);
                    while (_Power == 0)
                    {
                        _Power = random.Next(1, 4);
                    }
                    var _Desc = string.Format("食物{0}", 0 < _Power ? "+" + _Power : _Power.ToString());
                    _Data = new MapEventSelectData().SetTexDescInfo(_Desc).SetEffectType(eMapEventEffectType.OpFoodPower, _Power);
                }
                else
                {
                    // The upper bound is exclusive, so the gold amount is 20 to 39.
                    int _Gold = random.Next(20, 40);
                    _Data = new MapEventSelectData().SetTexDescInfo(string.Format($"金币+{_Gold}")).SetEffectType(eMapEventEffectType.Gold, _Gold);
                }
                // The event is marked finished before the effect is dealt, while FinshMapEvent
                // runs only inside the callback once MapEventDealMng has handled the reward.
                eventData.FinshEvent(eMapEventState.FinshSusNoClick);
                MonoSingleton<MapEventDealMng>.Instance.DealEventEffect(_Data, (_Str) =>
                {
                    MonoSingleton<DreamMapMng>.Instance.FinshMapEvent();
                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(_Data, _Str);
                });
            }
        }
    }
}
