/*
 * Applies the effects of map event choices to the player and the dream map, and builds the text
 * shown for them. Plain effects run at once through the value-based DealEventEffect, which returns
 * a short description. The effects listed by EventTypeIsSpecial instead open a card, equipment or
 * deck page and report back through a callback when the player finishes. DealFightingEffect sends
 * every row of a chosen result through one of these two paths, and GetFightingSelectDesc previews
 * the same rows as text. The static helpers choose icon colours and decide whether an effect's
 * icon is animated with an amount.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 地图事件处理器
    /// </summary>
    public class MapEventDealMng : MonoSingleton<MapEventDealMng>
    {
        #region 外部接口
        public MapEventDealMng()
        {
        }

        public void Init()
        {

        }
        /// <summary>
        /// 处理选项效果
        /// </summary>
        public void DealEventEffect(MapEventSelectData _Data, Action<string> _DelFinsh, System.Random _Random = null)
        {
            //判断是否是需要特殊处理的事件
            bool isSp = MonoSingleton<MapEventDealMng>.Instance.EventTypeIsSpecial(_Data.EffectType);
            // Special effects finish later inside a UI page, so the callback is handed on instead
            // of being called here. Plain effects complete now, and the callback, when given, gets
            // their description straight away.
            if (isSp)
            {
                DealSpecialEventEffect(_Data.EffectType, _DelFinsh, _Random);
            }
            else
            {
                string descInfo = DealEventEffect(_Data.EffectType, _Data.EffectIdOrPower);
                if (_DelFinsh != null)
                {
                    _DelFinsh.Invoke(descInfo);
                }
            }
        }
        /// <summary>
        /// 处理事件效果
        /// 直接处理的事情
        /// </summary>
        /// <param name="_Type"></param>
        /// <param name="_Value"></param>
        /// <returns>返回效果描述</returns>
        public string DealEventEffect(eMapEventEffectType _Type, System.Object _Value)
        {
            string desc = string.Empty;
            // The raw value is read as an int, and fv treats it as a percentage, so 50 becomes 0.5
            // for the HP effects.
            int v = QTool.TranToInt(_Value);
            float fv = v * 0.01f;

            switch (_Type)
            {
                case eMapEventEffectType.CurHp:
                    // Example: value 50 with max HP 400 gives v = 200 and the text "当前生命+200".
                    // OpCurHp receives the negated amount, -200.
                    v = QTool.FloatCelling(Singleton<DreamPlayerMng>.Instance.GetMaxHp() * fv);
                    desc = "当前生命" + (0 < v ? "+" : string.Empty) + v;
                    Singleton<DreamPlayerMng>.Instance.OpCurHp(-v);
                    break;

                case eMapEventEffectType.HeroAtk:
                    desc = "攻击力" + (0<v?"+":string.Empty)+ v;
                    Singleton<DreamPlayerMng>.Instance.OpUserAtk(v);
                    break;

                case eMapEventEffectType.MaxHp:
                    // Scaled by the starting HP, not the current maximum, and the result is passed
                    // to OpUserHp.
                    v = QTool.FloatCelling(Singleton<DreamPlayerMng>.Instance.GetStartHp() * fv);
                    desc = "最大生命值" + (0 < v ? "+" : string.Empty) + v;
                    Singleton<DreamPlayerMng>.Instance.OpUserHp(v);
                    break;

                case eMapEventEffectType.Lan:
                    // Players whose faction uses 真气 get three times the value, so 10 becomes 30.
                    // Other players get the value unchanged as 怒气.
                    bool isMp = Singleton<DreamPlayerMng>.Instance.GetIsMpFaction();
                    if (isMp)
                    {
                        v *= 3;
                        desc = "真气" + (0 < v ? "+" : string.Empty) + v;
                        Singleton<DreamPlayerMng>.Instance.OpUserMp(v);
                    }
                    else
                    {
                        desc = "怒气" + (0 < v ? "+" : string.Empty) + v;
                        Singleton<DreamPlayerMng>.Instance.OpUserAp(v);
                    }
                    break;
                case eMapEventEffectType.HeroDef:
                    // Unlike the other stat texts, no plus sign is prefixed here.
                    desc = "防御" + v;
                    Singleton<DreamPlayerMng>.Instance.OpUserDefe(v);
                    break;
                case eMapEventEffectType.OpFoodPower:
                    // The value is taken as the food power change and shown with the map's food
                    // animation; no description is returned.
                    MonoSingleton<DreamMapMng>.Instance.OpFoodAnim(v);
                    break;
                case eMapEventEffectType.AddFood:
                    // Here the value is a food id. The food's own Power is animated, and an id
                    // with no food does nothing.
                    Food f = Singleton<MapFoodGenMng>.Instance.GetFood(QTool.TranToInt(_Value));
                    if (f != null)
                    {
                        MonoSingleton<DreamMapMng>.Instance.OpFoodAnim(f.Power);
                    }
                    break;
                case eMapEventEffectType.Gold:
                    MonoSingleton<DreamMapMng>.Instance.OpGoldAnim(v);
                    break;
                case eMapEventEffectType.OneLife:
                    // Grants one item of the TplItem.shiziJia template through the map's goods
                    // animation.
                    MonoSingleton<DreamMapMng>.Instance.AddGoodAnim(new JsonItemModel(TplItem.shiziJia, 1));
                    break;
                case eMapEventEffectType.ConCard:
                    // The value is a card id. When no card is produced, the only result is an
                    // error text in the description.
                    CardModel card = Singleton<CardLoadMng>.Instance.SpawnCard(v);
                    if (card != null)
                    {
                        MonoSingleton<DreamMapMng>.Instance.AddCardAnim(card);
                    }
                    else
                    {
                        desc = "错误：获得一张Id:" + v + "的卡牌";
                    }
                    break;
                case eMapEventEffectType.AddEquip:
                    // The value is passed to SpawnEquip(int) as an equipment id, so the level
                    // comes from the map's star rating.
                    EquipModel em = Singleton<MapEquipGenMng>.Instance.SpawnEquip(v);
                    MonoSingleton<DreamMapMng>.Instance.AddEqupAnim(em);
                    break;
                case eMapEventEffectType.battlingStartPlayCard:
                    Singleton<DreamPlayerMng>.Instance.SetAutoCard(v);
                    break;
                // These seven types are stored on the player as altar effects and described by
                // their localized name; the value is not used.
                case eMapEventEffectType.CanEscape:
                case eMapEventEffectType.MoreHandCard:
                case eMapEventEffectType.SuckBlood:
                case eMapEventEffectType.FinshEventGetFood:
                case eMapEventEffectType.ShopPrice8:
                case eMapEventEffectType.PtrHurt:
                case eMapEventEffectType.SkillCdCut:
                    Singleton<DreamPlayerMng>.Instance.SetAltarEffect(_Type);
                    desc = QLangeage.TraneEventEffectTypeToStr(_Type);
                    break;
                case eMapEventEffectType.ruchangquan:
                    // Opens the shop tutorial page; no description is returned.
                    MonoSingleton<QGuideManager>.Instance.OpenGameSysInfo(eTplType.Tutorial_Shop);
                    break;
            }
            // Unlisted types return an empty description, and so do several of the cases above.
            return desc;
        }

        /// <summary>
        /// Every branch hands the callback to a UI page, which calls it once the player finishes.
        /// The find cases first add the chosen card or equipment to the map when one was chosen,
        /// then report an empty string.
        /// </summary>
        public void DealSpecialEventEffect(eMapEventEffectType _Type, Action<string> _DelFinsh, System.Random _Random, int _FirstId = -1)
        {
            //可以翻卡的数量
            int fc = 3 - (int)MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue((int)eMapAffixType.CardNumDele);

            // fc starts at 3 and is lowered by the map affix CardNumDele, so an affix value of 1
            // leaves 2 cards to flip.
            switch (_Type)
            {
                case eMapEventEffectType.find3Card:
                    // Passes false, _FirstId and fc; the last argument is 0 here, while
                    // findCaveCard passes its cave bonus in that place.
                    BattleFindCardUICtr.RealShowCardInfo((CardModel _Card) =>
                    {
                        string descInfo = string.Empty;
                        if(_Card != null)
                        {
                            MonoSingleton<DreamMapMng>.Instance.AddCardAnim(_Card);
                        }
                        _DelFinsh.Invoke(descInfo);
                    }, false, _Random, _FirstId, fc, 0);
                    break;
                case eMapEventEffectType.findCaveCard:
                    // A positive cave bonus from GamePlayerMng adds one flippable card, and the
                    // bonus itself is passed on to the page.
                    float ar = Singleton<GamePlayerMng>.Instance.GetEventAddOneRange(eMapEventType.Cave);

                    if (0 < ar)
                    {
                        fc++;
                    }

                    BattleFindCardUICtr.RealShowCardInfo((CardModel _Card) =>
                    {
                        string descInfo = string.Empty;
                        if (_Card != null)
                        {
                            MonoSingleton<DreamMapMng>.Instance.AddCardAnim(_Card);
                        }
                        _DelFinsh.Invoke(descInfo);
                    }, false, _Random, _FirstId, fc, ar);
                    break;
                case eMapEventEffectType.findHightCard:
                    // High-card search passes true as the flag and always passes -1 as the first
                    // id, whatever _FirstId holds.
                    BattleFindCardUICtr.RealShowCardInfo((CardModel _Card) =>
                    {
                        string descInfo = string.Empty;
                        if (_Card != null)
                        {
                            MonoSingleton<DreamMapMng>.Instance.AddCardAnim(_Card);
                        }
                        _DelFinsh.Invoke(descInfo);
                    }, true, _Random, -1, fc, 0);
                    break;
                case eMapEventEffectType.findEquip:
                    // Equipment search gets the same Random, _FirstId and card count as the card
                    // searches.
                    BattleFindCardUICtr.RealShowEquipInfo((EquipModel _Equip) =>
                    {
                        string descInfo = string.Empty;
                        if (_Equip != null)
                        {
                            MonoSingleton<DreamMapMng>.Instance.AddEqupAnim(_Equip);
                        }
                        _DelFinsh.Invoke(descInfo);
                    }, _Random, _FirstId, fc);
                    break;

                case eMapEventEffectType.DisCardInfo:
                    // The card page cases forward the page's result string unchanged to the
                    // callback. Only addCardPower passes _FirstId; the others pass 0.
                    MapCardsPageUICtr.Open(eCardPageType.RemoveCard, (string _Str) => {
                        _DelFinsh.Invoke(_Str);
                    },0);
                    break;
                case eMapEventEffectType.UpgradeCardInfo:
                    MapCardsPageUICtr.Open(eCardPageType.UpgradeLevel, (string _Str) =>
                    {
                        _DelFinsh.Invoke(_Str);
                    }, 0);
                    break;
                case eMapEventEffectType.shengjizhuangbei:
                    // Equipment upgrade receives the callback directly and calls it itself.
                    SelectEquipUICtr.UpgeadeEquip(_DelFinsh);
                    break;
                case eMapEventEffectType.CopyOneCard:
                    MapCardsPageUICtr.Open(eCardPageType.CopyCard, (string _Str) =>
                    {
                        _DelFinsh.Invoke(_Str);
                    }, 0);
                    break;
                case eMapEventEffectType.changeCard:
                    MapCardsPageUICtr.Open(eCardPageType.ChangeCard, (string _Str) =>
                    {
                        _DelFinsh.Invoke(_Str);
                    }, 0);
                    break;
                case eMapEventEffectType.addCardPower:
                    // _FirstId here carries the value from the result row, which
                    // GetFightingSelectDesc reads as an eCardSpecialPower.
                    MapCardsPageUICtr.Open(eCardPageType.AddPower, (string _Str) =>
                    {
                        _DelFinsh.Invoke(_Str);
                    }, _FirstId);
                    break;
            }
        }
        /// <summary>
        /// 判断事件是否是特殊需要处理的事件
        /// </summary>
        public bool EventTypeIsSpecial(eMapEventEffectType _Type)
        {
            // Lists the same ten types that DealSpecialEventEffect handles. A type marked special
            // here but absent from that switch would never call the callback.
            return eMapEventEffectType.find3Card == _Type
                || eMapEventEffectType.DisCardInfo == _Type
                || eMapEventEffectType.UpgradeCardInfo == _Type
                || eMapEventEffectType.shengjizhuangbei == _Type
                || eMapEventEffectType.CopyOneCard == _Type
                || eMapEventEffectType.findHightCard == _Type
                || eMapEventEffectType.findEquip == _Type
                || eMapEventEffectType.changeCard == _Type
                || eMapEventEffectType.addCardPower == _Type
                || eMapEventEffectType.findCaveCard == _Type;
        }

        /// <summary>
        /// 战斗对应事件效果
        /// </summary>
        public void DealFightingEffect(TplMapEvent _Event, int _Index, Action<string> _Del)
        {
            // Each row of the result table is a pair: column 0 holds the effect type and column 1
            // its value.
            int[,] select = GetEventSelect(_Event, _Index);
            eMapEventEffectType sType = eMapEventEffectType.None;
            int param = 0;
            string descInfo = string.Empty;
            if (select != null)
            {
                for (int i = 0; i < select.GetLength(0); i++)
                {
                    int selectType = select[i, 0];
                    int selectValue = select[i, 1];
                    // Special rows are only remembered, and a later special row replaces an
                    // earlier one. Plain rows are applied at once, and their texts are joined with
                    // spaces.
                    if (EventTypeIsSpecial((eMapEventEffectType)selectType))
                    {
                        sType = (eMapEventEffectType)selectType;
                        param = selectValue;
                    }
                    else
                    {
                        descInfo += DealEventEffect((eMapEventEffectType)selectType, selectValue);
                        if (false == string.IsNullOrEmpty(descInfo))
                        {
                            descInfo += " ";
                        }
                    }
                }

                // With no special row, the joined text goes to the callback. Otherwise the special
                // page's result is what reaches the callback, and the joined text of the plain
                // rows is not passed on.
                if (sType == eMapEventEffectType.None)
                {
                    _Del(descInfo);
                }
                else
                {
                    // Only addCardPower keeps the row value as its first id; every other special
                    // effect runs with -1 and with no Random supplied.
                    if (sType != eMapEventEffectType.addCardPower)
                    {
                        param = -1;
                    }

                    DealSpecialEventEffect(sType, _Del, null, param);
                }
            }
            else
            {
                // A result table that is null still calls the callback, with an empty string.
                _Del(descInfo);
            }
        }

        /// <summary>
        /// 获取对应的选项信息
        /// </summary>
        public int[,] GetEventSelect(TplMapEvent _Event, int _Index)
        {
            int[,] selectTypes = null;
            // Index 1 and 2 select their own result; any other index, such as 0 or 4, falls back
            // to result3.
            if (_Index == 1)
            {
                selectTypes = _Event.result1;
            }
            else if (_Index == 2)
            {
                selectTypes = _Event.result2;
            }
            else
            {
                selectTypes = _Event.result3;
            }
            return selectTypes;
        }
        /// <summary>
        /// 获取事件正常选项描述
        /// </summary>
        public string GetEventNormalSelectDesc(TplMapEvent _Event, int _Index)
        {
            string descInfo = string.Empty;
            // Same index rule as GetEventSelect: anything other than 1 or 2 reads choice3.
            if (_Index == 1)
            {
                descInfo = _Event.choice1;
            }
            else if (_Index == 2)
            {
                descInfo = _Event.choice2;
            }
            else
            {
                descInfo = _Event.choice3;
            }
            return descInfo;
        }
        /// <summary>
        /// 获取战斗奇遇选项描述
        /// </summary>
        public string GetFightingSelectDesc(TplMapEvent _Event, int _Index)
        {
            // Builds a summary of the result rows and appends it, coloured and in brackets, to the
            // choice text.
            string oldStr = GetEventNormalSelectDesc(_Event, _Index);
            string newStr = string.Empty;
            int[,] selectTypes = GetEventSelect(_Event, _Index);
            if(selectTypes != null)
            {
                for (int i = 0; i < selectTypes.GetLength(0); i++)
                {
                    eMapEventEffectType et = (eMapEventEffectType)selectTypes[i, 0];
                    int selectValue = selectTypes[i, 1];
                    switch (et)
                    {
                        case eMapEventEffectType.CurHp:
                            // Zero values add no text. The percent is converted to HP as
                            // DealEventEffect does, so 50 with max HP 400 shows "+200" and -50
                            // shows "-200 ". Positive amounts get a plus sign and no trailing
                            // space.
                            if (selectValue != 0)
                            {
                                newStr += QLangeage.TraneEventEffectTypeToStr(et);
                                float v1 = selectValue * 0.01f;
                                selectValue = QTool.FloatCelling(Singleton<DreamPlayerMng>.Instance.GetMaxHp() * v1);
                                newStr += (0 < selectValue ? ("+" + selectValue) : (selectValue + " "));
                            }
                            break;
                        case eMapEventEffectType.MaxHp:
                            if (selectValue != 0)
                            {
                                newStr += QLangeage.TraneEventEffectTypeToStr(et);
                                float v2 = selectValue * 0.01f;
                                // Based on the starting HP, matching how DealEventEffect applies
                                // MaxHp.
                                selectValue = QTool.FloatCelling(Singleton<DreamPlayerMng>.Instance.GetStartHp() * v2);
                                newStr += (0 < selectValue ? ("+" + selectValue) : (selectValue + " "));
                            }
                            break;

                        case eMapEventEffectType.Lan:
                            if (selectValue != 0)
                            {
                                newStr += QLangeage.TraneEventEffectTypeToStr(et);
                                // A plus sign is always written, even before a negative value. The
                                // shown value is tripled for the same factions that
                                // DealEventEffect triples.
                                newStr += "+";
                                bool isMp = Singleton<DreamPlayerMng>.Instance.GetIsMpFaction();
                                if (isMp)
                                {
                                    newStr += (selectValue * 3);
                                }
                                else
                                {
                                    newStr += (selectValue );
                                }
                                newStr += " ";
                            }
                            break;

                        case eMapEventEffectType.HeroAtk:
                        case eMapEventEffectType.OpFoodPower:
                        case eMapEventEffectType.Gold:
                        case eMapEventEffectType.HeroDef:
                            if (selectValue != 0)
                            {
                                newStr += QLangeage.TraneEventEffectTypeToStr(et);
                                // These types show the raw value with its sign and no scaling.
                                newStr += (0 < selectValue ? ("+" + selectValue) : (selectValue.ToString() + " "));
                            }
                            break;

                        case eMapEventEffectType.AddEquip:
                            // Here the value is read as an item id to get its name, while
                            // DealEventEffect passes the same value to SpawnEquip as an equipment
                            // id.
                            TplItem i_t = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Item, selectValue) as TplItem;
                            newStr += ("获得装备: " + QTool.ChangeStrColor(i_t.GetName(), "#59E800FF") + " ");
                            break;
                        case eMapEventEffectType.ConCard:
                            // A card is spawned only to read its name for the text; it is not
                            // added anywhere.
                            CardModel card = Singleton<CardLoadMng>.Instance.SpawnCard(selectValue);
                            newStr += ("获得武学: " + QTool.ChangeStrColor(card.GetName(), "#59E800FF") + " ");
                            break;
                        case eMapEventEffectType.addCardPower:
                            // The value is cast to a special card power, which is then described
                            // by its localized text.
                            eCardSpecialPower spPower = (eCardSpecialPower)selectValue;
                            newStr += ("选择卡牌，给予" + QLangeage.TranInfoToStr(spPower) + "效果");
                            break;
                        case eMapEventEffectType.battlingStartPlayCard:
                            // Describes the battle effects of the general card template whose id
                            // is the value.
                            TplGeneralCard gCard = TplGeneralCard.GetTpl(selectValue);
                            List<BattleEffectModel> deleEffect0 = gCard.GetBattleEffect(1, false);
                            newStr += "下场战斗开始时:";
                            newStr += DealCardPowerFactroy.GetDescInfoByPowers(deleEffect0, null);
                            break;
                        case eMapEventEffectType.OtherEvent:
                            // Replaces everything collected so far with an ellipsis; later rows
                            // still append after it.
                            newStr = "......";
                            break;

                        case eMapEventEffectType.find3Card:
                        case eMapEventEffectType.DisCardInfo:
                        case eMapEventEffectType.UpgradeCardInfo:
                        case eMapEventEffectType.shengjizhuangbei:
                        case eMapEventEffectType.CopyOneCard:
                        case eMapEventEffectType.findHightCard:
                        case eMapEventEffectType.findEquip:
                        case eMapEventEffectType.DisEquip:
                            // These types show only their localized name. DisEquip appears here
                            // but is not in EventTypeIsSpecial, and changeCard and findCaveCard
                            // add no text.
                            newStr += (QLangeage.TraneEventEffectTypeToStr(et)+" ");
                            break;
                    }

                }
            }
            // With no effect text the method returns an empty string, not the bare choice text;
            // otherwise it returns the choice text plus the coloured " (…)" suffix.
            if (false == string.IsNullOrEmpty(newStr))
            {
                newStr = oldStr + QTool.ChangeStrColor( (" (" + newStr + ")"), "#DF9C1BFF");
            }
            return newStr;
        }

        /// <summary>
        /// 获取对应的icon颜色
        /// </summary>
        public static string GetIconColor(eMapEventEffectType _Type)
        {
            string col = string.Empty;
            // Colours are RGBA hex strings. The HP types share the orange used for the choice
            // suffix, and the food types and every unlisted type get white.
            switch (_Type)
            {
                case eMapEventEffectType.CurHp:
                case eMapEventEffectType.MaxHp:
                    col = "#DF9C1BFF";
                    break;
                case eMapEventEffectType.Lan:
                    col = "#E35A2CFF";
                    break;
                case eMapEventEffectType.HeroAtk:
                    col = "#8CD24FFF";
                    break;
                case eMapEventEffectType.OpFoodPower: 
                case eMapEventEffectType.AddFood:
                    col = "#FFFFFFFF";
                    break;
                case eMapEventEffectType.Gold:
                    col = "#F7E355FF";
                    break;
                case eMapEventEffectType.HeroDef:
                    col = "#7161BDFF";
                    break;
                default:
                    col = "#FFFFFFFF";
                    break;
            }
            return col;
        }

        /// <summary>
        /// 是否需要显示移动效果  
        /// </summary>
        public static int[] IsShowIconMove(MapEventSelectData _Data)
        {
            // Returns [show flag, amount, effect type as int]. Flag 1 means the icon moves with
            // the amount, and the default case leaves all three at 0.
            int[] mm = new int[3];

            switch (_Data.EffectType)
            {
                case eMapEventEffectType.CurHp:
                    // Example: value 50 with max HP 600 gives fv 0.5. 600 divided by 1.5 is 400,
                    // and 400 × 0.5 is 200, so the shown amount is worked out after dividing the
                    // percentage back out of the maximum.
                    int param = _Data.EffectIdOrPower;
                    float fv = param * 0.01f;
                    int mx = Singleton<DreamPlayerMng>.Instance.GetMaxHp();
                    mx = QTool.FloatCelling( mx / (1 + fv));
                    param = QTool.FloatCelling(mx * fv);
                    mm[0] = 1;
                    mm[1] = param;
                    mm[2] = (int)_Data.EffectType;
                    break;
                case eMapEventEffectType.MaxHp:
                    param = _Data.EffectIdOrPower;
                    fv = param * 0.01f;
                    // Uses the starting HP, the same base DealEventEffect uses for MaxHp.
                    param = QTool.FloatCelling(Singleton<DreamPlayerMng>.Instance.GetStartHp() * fv);
                    mm[0] = 1;
                    mm[1] = param;
                    mm[2] = (int)_Data.EffectType;
                    break;
                case eMapEventEffectType.Lan:
                case eMapEventEffectType.HeroAtk:
                case eMapEventEffectType.HeroDef:
                    // These stats pass the raw value; Lan is not tripled here as it is when
                    // applied.
                    mm[0] = 1;
                    mm[2] = (int)_Data.EffectType;
                    mm[1] = _Data.EffectIdOrPower;
                    break;
                default:
                    mm[0] = 0;
                    break;
            }
            return mm;
        }
        #endregion
    }
}
