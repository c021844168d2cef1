/*
 * Builds DealCardPower handlers from effect type codes and uses them to total card numbers and to
 * assemble card description and explanation text. GetDeal is where handlers are created: each
 * other method walks a list of effects, creates a fresh handler per effect, calls the matching
 * Init overload and then queries it, so no handler is shared between effects or calls. The text
 * methods return lists of lines that TranConToDesc or GetDescInfoByPowers then join. Each public
 * method runs its static XLua bridge instead of its body whenever that bridge is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 卡牌技能工厂
    /// </summary>
    public static class DealCardPowerFactroy
    {
        /// <summary>
        /// Static XLua bridges, one for each public method below; while a field is null that method
        /// runs its C# body.
        /// </summary>
        private static XLua.DelegateBridge __Hotfix0_GetDeal;

        private static XLua.DelegateBridge __Hotfix0_GetCardLeftInfo;

        private static XLua.DelegateBridge __Hotfix0_GetDescInfo;

        private static XLua.DelegateBridge __Hotfix0_TranConToDesc;

        private static XLua.DelegateBridge __Hotfix0_GetExplainInfo;

        private static XLua.DelegateBridge __Hotfix0_GetDescInfoByPowers;

        private static XLua.DelegateBridge __Hotfix0_GetPowersDescInfo;

        /// <summary>
        /// 获取技能
        /// </summary>
        /// <param name="_EffectType"></param>
        /// <returns></returns>
        public static DealCardPower GetDeal(int _EffectType)
        {
            XLua.DelegateBridge _gen_cmd = DealCardPowerFactroy.__Hotfix0_GetDeal;

            if (_gen_cmd != null)

            {

                return _gen_cmd.__Gen_Delegate_Imp448(_EffectType);

            }

            // Stays null for any code outside 0 to 52 and 101 to 106, for example 53 or 100, and
            // that null is returned as is.
            DealCardPower nDeal = null;
            // Each case constructs a new instance, so state set by Init on one handler never
            // carries over into another call.
            switch (_EffectType)
            {
                case 0:
                    nDeal = new DealCardPower0();
                    break;
                case 1:
                    nDeal = new DealCardPower1();
                    break;
                case 2:
                    nDeal = new DealCardPower2();
                    break;
                case 3:
                    nDeal = new DealCardPower3();
                    break;
                case 4:
                    nDeal = new DealCardPower4();
                    break;
                case 5:
                    nDeal = new DealCardPower5();
                    break;
                case 6:
                    nDeal = new DealCardPower6();
                    break;
                case 7:
                    nDeal = new DealCardPower7();
                    break;
                case 8:
                    nDeal = new DealCardPower8();
                    break;
                case 9:
                    nDeal = new DealCardPower9();
                    break;
                case 10:
                    nDeal = new DealCardPower10();
                    break;
                case 11:
                    nDeal = new DealCardPower11();
                    break;
                case 12:
                    nDeal = new DealCardPower12();
                    break;
                case 13:
                    nDeal = new DealCardPower13();
                    break;
                case 14:
                    nDeal = new DealCardPower14();
                    break;
                case 15:
                    nDeal = new DealCardPower15();
                    break;
                case 16:
                    nDeal = new DealCardPower16();
                    break;
                case 17:
                    nDeal = new DealCardPower17();
                    break;
                case 18:
                    nDeal = new DealCardPower18();
                    break;
                case 19:
                    nDeal = new DealCardPower19();
                    break;
                case 20:
                    nDeal = new DealCardPower20();
                    break;
                case 21:
                    nDeal = new DealCardPower21();
                    break;
                case 22:
                    nDeal = new DealCardPower22();
                    break;
                case 23:
                    nDeal = new DealCardPower23();
                    break;
                case 24:
                    nDeal = new DealCardPower24();
                    break;
                case 25:
                    nDeal = new DealCardPower25();
                    break;
                case 26:
                    nDeal = new DealCardPower26();
                    break;
                case 27:
                    nDeal = new DealCardPower27();
                    break;
                case 28:
                    nDeal = new DealCardPower28();
                    break;
                case 29:
                    nDeal = new DealCardPower29();
                    break;
                case 30:
                    nDeal = new DealCardPower30();
                    break;
                case 31:
                    nDeal = new DealCardPower31();
                    break;
                case 32:
                    nDeal = new DealCardPower32();
                    break;
                case 33:
                    nDeal = new DealCardPower33();
                    break;
                case 34:
                    nDeal = new DealCardPower34();
                    break;
                case 35:
                    nDeal = new DealCardPower35();
                    break;
                case 36:
                    nDeal = new DealCardPower36();
                    break;
                case 37:
                    nDeal = new DealCardPower37();
                    break;
                case 38:
                    nDeal = new DealCardPower38();
                    break;
                case 39:
                    nDeal = new DealCardPower39();
                    break;
                case 40:
                    nDeal = new DealCardPower40();
                    break;
                case 41:
                    nDeal = new DealCardPower41();
                    break;
                case 42:
                    nDeal = new DealCardPower42();
                    break;
                case 43:
                    nDeal = new DealCardPower43();
                    break;
                case 44:
                    nDeal = new DealCardPower44();
                    break;
                case 45:
                    nDeal = new DealCardPower45();
                    break;
                case 46:
                    nDeal = new DealCardPower46();
                    break;
                case 47:
                    nDeal = new DealCardPower47();
                    break;
                case 48:
                    nDeal = new DealCardPower48();
                    break;
                case 49:
                    nDeal = new DealCardPower49();
                    break;
                case 50:
                    nDeal = new DealCardPower50();
                    break;
                case 51:
                    nDeal = new DealCardPower51();
                    break;
                case 52:
                    nDeal = new DealCardPower52();
                    break;
                case 101:
                    nDeal = new DealCardPower101();
                    break;
                case 102:
                    nDeal = new DealCardPower102();
                    break;
                case 103:
                    nDeal = new DealCardPower103();
                    break;
                case 104:
                    nDeal = new DealCardPower104();
                    break;
                case 105:
                    nDeal = new DealCardPower105();
                    break;
                case 106:
                    nDeal = new DealCardPower106();
                    break;
            }
            return nDeal;
        }
        /// <summary>
        /// 获取能力信息
        /// </summary>
        /// <param name="_Card"></param>
        /// <param name="_Have"></param>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static int GetCardLeftInfo(List<BattleEffectModel> _Card, BattleActorCtr _Have, eCardRightType _Type)
        {
            XLua.DelegateBridge _gen_cmd = DealCardPowerFactroy.__Hotfix0_GetCardLeftInfo;

            if (_gen_cmd != null)

            {

                return _gen_cmd.__Gen_Delegate_Imp449(_Card, _Have, _Type);

            }

            // Sums the first number each effect reports for _Type, skipping negative ones:
            // reported values 3, -1 and 5 give 8. A null or empty list gives 0.
            int nHp = 0;
            int nV = 0;
            if (_Card != null)
            {
                for (int i = 0; i < _Card.Count; i++)
                {
                    BattleEffectModel nModel = _Card[i];
                    DealCardPower nTrade = DealCardPowerFactroy.GetDeal(nModel.EffectType);
                    // This Init overload takes the raw effect model and the owning actor, not a
                    // card and an effect index as in GetDescInfo.
                    nTrade.Init(nModel, _Have);
                    if (_Card != null)
                    {
                        List<int> nV_List = nTrade.GetLeftValueInfo(_Type);
                        // Only index 0 of the returned list is read, so GetLeftValueInfo must
                        // return at least one element.
                        nV = nV_List[0];
                        if (0 <= nV)
                        {
                            nHp += nV;
                        }
                    }
                }
            }
            return nHp;
        }
        /// <summary>
        /// 获取描述
        /// </summary>
        /// <param name="_Card"></param>
        /// <param name="_Actor"></param>
        /// <returns></returns>
        public static List<string> GetDescInfo(JsonCardModel _Card, BattleActorCtr _Actor)
        {
            XLua.DelegateBridge _gen_cmd = DealCardPowerFactroy.__Hotfix0_GetDescInfo;

            if (_gen_cmd != null)

            {

                return _gen_cmd.__Gen_Delegate_Imp450(_Card, _Actor);

            }

            // The list is filled in order: the type-specific lead-in first, then one line for each
            // effect with non-empty text.
            List<string> nReturnStr_List = new List<string>();
            string nStr = string.Empty;
            // The card type picks the lead-in section that comes before the shared per-effect
            // lines.
            eCardType nCardType = _Card.GetCardType();
            switch(nCardType)
            {
                case eCardType.ZhenFa:
                    // The template is looked up by the card's tid under FormationCard; the as-cast
                    // yields null when the stored data is of another type.
                    TplCardFormation nFormCard = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.FormationCard, _Card.GetTid()) as TplCardFormation;
                    if (nFormCard != null)
                    {
                        nStr = nFormCard.GetDesc();
                    }
                    // Added even when the template lookup failed, giving an empty first line.
                    nReturnStr_List.Add(nStr);
                    break;
                case eCardType.FanZhi:
                    nStr = _Card.GetDefaultDesc();
                    // Unlike ZhenFa and XianJin, FanZhi adds its default text only when it is
                    // non-empty.
                    if (!string.IsNullOrEmpty(nStr))
                    {
                        nReturnStr_List.Add(nStr);
                    }
                    break;
                case eCardType.ZhaoHuan:
                    TplCardSummon nSummonCard = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.SummonCard, _Card.GetTid()) as TplCardSummon;
                    if (nSummonCard != null)
                    {
                        // Summon templates supply several lines at once, built from the actor and
                        // the card's star and owned level.
                        nReturnStr_List.AddRange(nSummonCard.GetDescInfo(_Actor, _Card.GetStar(), _Card.GetHaveLevel()));
                    }
                    break;
                case eCardType.XianJin:
                    // XianJin adds the default text with no emptiness check; any card type not
                    // listed adds nothing in this switch.
                    nReturnStr_List.Add(_Card.GetDefaultDesc());
                    break;
            }
#region 公共描述
            int nCount = _Card.GetEffectCount();
            List<DealCardPower> nReal_List = new List<DealCardPower>();
            // Every effect gets its own initialized handler kept in nReal_List, even when its text
            // is empty, because the NeiGong and WaiGong branch below passes the whole list to
            // GetSpecialDesc.
            for (int i = 0; i < nCount; i++)
            {
                BattleEffectModel nModel = _Card.GetEffect(i);
                DealCardPower nPower = DealCardPowerFactroy.GetDeal(nModel.EffectType);
                // Passes the card together with the effect's index i, the same index just used
                // with GetEffect.
                nPower.Init(_Card, i, _Actor);
                nReal_List.Add(nPower);
                // Queried right after Init, so the text reflects the state Init set for this card,
                // index and actor.
                string nDescInfo = nPower.GetRealDescInfo();
                if (!string.IsNullOrEmpty(nDescInfo))
                {
                    nReturnStr_List.Add(nDescInfo);
                }
            }
            // NeiGong and WaiGong cards with a non-empty default description discard every line
            // built so far, per-effect lines included, and use GetSpecialDesc over the initialized
            // handlers instead, followed by any extra lines when the card is a CardModel; with an
            // empty default description they keep the lines built above.
            if (nCardType == eCardType.NeiGong || nCardType == eCardType.WaiGong)
            {
                if (!string.IsNullOrEmpty(_Card.GetDefaultDesc()))
                {
                    nReturnStr_List.Clear();
                    nStr = _Card.GetSpecialDesc(_Actor, nReal_List);
                    nReturnStr_List.Add(nStr);
                    // The as-cast yields null for cards that are not a CardModel, and then no
                    // extra lines are added.
                    CardModel nCard = _Card as CardModel;
                    if (nCard != null)
                    {
                        List<string> nList = CardModel.GetCardExtraDesc(nCard, _Actor);
                        nReturnStr_List.AddRange(nList);
                    }
                }
            }
#endregion
            // May be empty, for example for a card type outside the switch whose effects all give
            // empty text.
            return nReturnStr_List;
        }
        /// <summary>
        /// 转换描述
        /// </summary>
        /// <param name="_Str"></param>
        /// <returns></returns>
        public static string TranConToDesc(List<string> _Str)
        {
            XLua.DelegateBridge _gen_cmd = DealCardPowerFactroy.__Hotfix0_TranConToDesc;

            if (_gen_cmd != null)

            {

                return _gen_cmd.__Gen_Delegate_Imp9(_Str);

            }

            // Empty input gives the empty string. Otherwise the lines get a leading and a trailing
            // CRLF and are separated by a double CRLF run through QExtend.ChangeSize with 10, so A
            // and B become CRLF, A, the sized break, B, CRLF.
            if (0 < _Str.Count)
            {
                string nStr = "\r\n" + _Str[0];
                // Starts at 1 because the first line was already placed without a separator.
                for (int __Count = _Str.Count, i = 1; i < __Count; i++)
                {
                    nStr += QExtend.ChangeSize("\r\n\r\n", 10) + _Str[i];
                }
                nStr += "\r\n";
                return nStr;
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取解释信息
        /// </summary>
        /// <param name="_Card"></param>
        /// <param name="_Actor"></param>
        /// <returns></returns>
        public static string GetExplainInfo(JsonCardModel _Card, BattleActorCtr _Actor)
        {
            XLua.DelegateBridge _gen_cmd = DealCardPowerFactroy.__Hotfix0_GetExplainInfo;

            if (_gen_cmd != null)

            {

                return _gen_cmd.__Gen_Delegate_Imp32(_Card, _Actor);

            }

            string nStr = string.Empty;
            // Cards with effects get one explanation per effect; cards without any fall back to a
            // per-type default in the switch below.
            int nCout = _Card.GetEffectCount();
            if (0 < nCout)
            {
                List<DealCardPower> nReal_List = new List<DealCardPower>();
                for (int i = 0; i < nCout; i++)
                {
                    BattleEffectModel nModel = _Card.GetEffect(i);
                    DealCardPower nPower = DealCardPowerFactroy.GetDeal(nModel.EffectType);
                    nPower.Init(_Card, i, _Actor);
                    nReal_List.Add(nPower);
                    string nExplain = nPower.GetExplainInfo();
                    // A CRLF goes in only between two non-empty pieces, so empty explanations
                    // leave no blank lines: pieces a, empty, b give a, CRLF, b.
                    if (!string.IsNullOrEmpty(nStr) && !string.IsNullOrEmpty(nExplain))
                    {
                        nStr += "\r\n";
                    }
                    nStr += nExplain;
                }
            }
            else
            {
                // Only ZhaoHuan cards without effects get text, the shared explanation from
                // DealCardPower15; the other listed types and any unlisted type return the empty
                // string.
                switch (_Card.GetCardType())
                {
                    case eCardType.ZhenFa:
                        break;
                    case eCardType.FanZhi:
                        break;
                    case eCardType.ZhaoHuan:
                        nStr = DealCardPower15.GetExplainInfoH();
                        break;
                    case eCardType.XianJin:
                        break;
                }
            }
            return nStr;
        }
        /// <summary>
        /// 根据能力获取描述
        /// </summary>
        /// <param name="_Card"></param>
        /// <param name="_Actor"></param>
        /// <returns></returns>
        public static string GetDescInfoByPowers(List<BattleEffectModel> _Card, BattleActorCtr _Actor)
        {
            XLua.DelegateBridge _gen_cmd = DealCardPowerFactroy.__Hotfix0_GetDescInfoByPowers;

            if (_gen_cmd != null)

            {

                return _gen_cmd.__Gen_Delegate_Imp32(_Card, _Actor);

            }

            // Joins the per-effect texts with a full-width semicolon between them and none at the
            // end: texts a, b and c give a；b；c, and an empty list gives the empty string.
            List<string> nStr_List = GetPowersDescInfo(_Card, _Actor);
            string nDesc = string.Empty;
            for (int i = 0; i < nStr_List.Count; i++)
            {
                nDesc += nStr_List[i];
                // An empty text still takes a slot, so a, empty, c gives a；；c.
                if (i != nStr_List.Count - 1)
                {
                    nDesc += "；";
                }
            }
            return nDesc;
        }

        /// <summary>
        /// 获取能力描述
        /// </summary>
        /// <param name="_Card"></param>
        /// <param name="_Actor"></param>
        /// <returns></returns>
        public static List<string> GetPowersDescInfo(List<BattleEffectModel> _Card, BattleActorCtr _Actor)
        {
            XLua.DelegateBridge _gen_cmd = DealCardPowerFactroy.__Hotfix0_GetPowersDescInfo;

            if (_gen_cmd != null)

            {

                return _gen_cmd.__Gen_Delegate_Imp450(_Card, _Actor);

            }

            // An empty input list returns an empty list without creating any handler.
            List<string> nReturnStr_List = new List<string>();
            int nCount = _Card.Count;
            if (0 < nCount)
            {
                for (int i = 0; i < nCount; i++)
                {
                    // Entries with EffectType 0 are skipped here, whereas GetCardLeftInfo builds a
                    // handler for type 0 as well.
                    if (_Card[i].EffectType != 0)
                    {
                        DealCardPower nPower = DealCardPowerFactroy.GetDeal(_Card[i].EffectType);
                        nPower.Init(_Card[i], _Actor);
                        // Each non-zero effect contributes exactly one entry, even when its text
                        // is empty, so positions line up with the non-zero effects.
                        nReturnStr_List.Add(nPower.GetRealDescInfo());
                    }
                }
            }
            return nReturnStr_List;
        }
    }
}
