/*
 * Turns game values into Chinese display text for the UI. It also gives hex color strings for
 * on-screen numbers and the names of UI panels for map events. Fixed labels are returned as
 * literals, and enums are mapped by switch statements or by indexing static tables. Out-of-range
 * indexes are handled per method: some catch the exception and return "error" or an empty string,
 * some clamp the index. The public int constants are positions in the private info list and are
 * read through GetStr, so the two must stay in the same order. A few methods read live player
 * state from the DreamPlayerMng and MapFoodGenMng singletons, so their results depend on the
 * current run.
 */
namespace JiangHu{
    using System.Collections.Generic;

    /// <summary>
    /// Every member is static and the class holds no per-instance state. The tables near the end
    /// are static fields, and some are public, so any change to them affects every caller of these
    /// methods.
    /// </summary>
    public static class QLangeage{

		/// <summary>
		/// Reads the info list by position. A negative index, or one at or past its 54 entries,
		/// makes the List indexer throw ArgumentOutOfRangeException, and the catch below turns that
		/// into the literal "error". Example: GetStr(Common_Food) reads index 41 and returns "食物",
		/// while GetStr(60) returns "error".
		/// </summary>
		public static string GetStr(int _Index){
			string temp;
			try{
				temp = info[_Index];
			}catch{
				temp = "error";
			}
			return temp;
		}

		/// <summary>
		/// 根据等级信息返回地牢难度信息
		/// </summary>
		/// <returns>The hart info.</returns>
		/// <param name="_Star">Star.</param>
		public static string GetHartInfo(int _Star){
			// Star values of zero or below are treated as 1, so they map to the first difficulty
			// entry and do not produce a negative index.
			if(_Star < 1){
				_Star = 1;
			}
			// The first entry is the fallback. MapHart has five entries, so _Star 3 gives index 2
			// ("困难"). _Star 6 fails the check below and keeps "简单", the same result as _Star 1.
			string result = MapHart[0];
			// The bound check uses Count, so adding entries to MapHart raises the highest star
			// that gets its own label, with no code change here.
			if(_Star <= MapHart.Count){
				result = MapHart[_Star-1];
			}
			return result;
		}

		/// <summary>
		/// 获取矿石的文字表示
		/// </summary>
		/// <returns>The ore string.</returns>
		public static string GetOreStr(){
			return "矿石";
		}

		/// <summary>
		/// 获取请选择装备的文字表示
		/// </summary>
		/// <returns>The select backpage.</returns>
		public static string GetSelectBackpage(){
			return "请选择装备";
		}
		/// <summary>
		/// 获取使用的文本表示
		/// </summary>
		/// <returns>The use string.</returns>
		public static string GetUseStr(){ return "使用";}

		/// <summary>
		/// 获取确认的文本表示
		/// </summary>
		/// <returns>The sure string.</returns>
		public static string GetSureStr(){
			return "确认";
		}

		public static string GetSelectStr(){ return "选择"; }

		public static string GetPleaseTreasureStr(){
			return "请选择一种宝物";
		}

		public static string GetGongXi(){
			return "恭喜您";
		}

		public static string GetGet(){
			return "获得";
		}

		public static string GetSus(){
			return "成功";
		}

		/// <summary>
		/// 获取失败的文本
		/// </summary>
		/// <returns>The fail.</returns>
		public static string GetFail(){
			return "失败";
		}


		public static string GetOreLimit(){
			return "矿石不够，无法:";
		}

		/// <summary>
		/// 根据一个脉获取它的文本表示
		/// </summary>
		/// <returns>The ma i string.</returns>
		/// <param name="_Type">Type.</param>
		/// <param name="_Index">Index.</param>
		public static string GetMaiStr(eHeroMaiType _Type , int _Index ){
			// The result depends on the meridian type. Lase returns the shared "全通" text from the
			// info list and ignores _Index. Ren reads arrayRen, and every other type reads
			// arrayDu.
			string ret = string.Empty;

			if(_Type == eHeroMaiType.Lase){
                // Goes through GetStr, so if Hero_Mai_AllOpen no longer matches a position in
                // info, the result becomes "error" and no exception is thrown.
                ret = GetStr(QLangeage.Hero_Mai_AllOpen);
			}else if(_Type == eHeroMaiType.Ren){
				// No bounds check here, so _Index must be 0 to 9: arrayRen and arrayDu each hold
				// ten names, and any other value throws from the array indexer.
				ret = arrayRen[_Index];
			}else {
				ret = arrayDu[_Index];
			}

			return ret;
		}


        /// <summary>
        ///  阵法失败的原因描述
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string TranArmyFailResToStr(eArmyFailType _Type)
        {
            // A fixed prefix is followed by one of two reasons. Every value other than
            // NoSameFaction, including any added later, gets the "相同武侠" reason.
            string temp = "选择阵容错误，原因: ";
            temp += _Type == eArmyFailType.NoSameFaction ? "不是同阵营" : "相同武侠";
            return temp;
        }

        /// <summary>
        /// 宝物抉择的类型
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string TranItemSelectTypeToStr(eItemSelectType _Type)
        {
            // Only two outcomes: Maps gives the treasure-map label, and every other value gives
            // the "神兵" label.
            return _Type == eItemSelectType.Maps ? "藏宝图" : "神兵";
        }

        /// <summary>
        /// 根绝游戏结束显示信息
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        public static string GetEndDreamScore(int _Index)
        {
            string ret;
            try
            {
                // endScore has seven entries (indexes 0 to 6). Any other index is caught and
                // returns an empty string, so callers can loop past the end without a crash.
                ret = endScore[_Index];
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }


        /// <summary>
        /// 根据随机敌人类型 返回敌人描述信息
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string TreamRobotDescStr(eRobotMain _Type)
        {
            string ret = string.Empty;
            // Only the four listed robot types get a description. Any other eRobotMain value
            // leaves ret empty.
            switch (_Type)
            {
                case eRobotMain.Power:
                    ret = "战力：我就是这么强";
                    break;

                case eRobotMain.MainHero:
                    ret = "主战：主战武侠";
                    break;

                case eRobotMain.MinorHero:
                    ret = "副战：副战武侠";
                    break;

                case eRobotMain.Ap:
                    ret = "黑火:剩余探索的次数";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 这里牵涉道具打野 显示的时候打野的类型
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string TranDreamDescStr(eMapEventEffectType _Type)
        {
            string ret = string.Empty;
            switch (_Type)
            {
                case eMapEventEffectType.CurHp:
                    ret = "气血：生命力的体现。";
                    break;

                case eMapEventEffectType.HeroAtk:
                    ret = "攻击：可增加攻击性武学造成的伤害，会与敌方防御相互抵消。";
                    break;

                case eMapEventEffectType.OpFoodPower:
                    ret = "食物：行走江湖必备之物，若没有食物则会在探索时损耗气血。";
                    break;

                case eMapEventEffectType.Gold:
                    ret = "银两：江湖中的货币，人见人爱。";
                    break;
                case eMapEventEffectType.HeroDef:
                    ret = "防御：可增加防御性武学提供的护甲值，并抵消敌方攻击。";
                    break;
                // The energy label depends on the player's faction, read from DreamPlayerMng. Any
                // exception from that read is caught and treated as not-MP, so the "怒气"
                // description shows when player state cannot be read.
                case eMapEventEffectType.Lan:
                    bool isMp = false;
                    try
                    {
                        isMp = Singleton<DreamPlayerMng>.Instance.GetIsMpFaction();
                    }
                    catch
                    {
                        isMp = false;
                    }
                    if (isMp)
                    {
                        ret = "真气：施展内功武学的能量，需通过心法等手段恢复。";
                    }
                    else
                    {
                        ret = "怒气：施展外功武学的能量，每回合调息过后可恢复。";
                    }
                    break;
                default:
                    break;
            }


            // Effect types without a case, such as MaxHp or AddFood, return an empty description.
            return ret;
        }

        /// <summary>
        ///  转换类
        /// </summary>
        /// <param name="_Data"></param>
        /// <returns></returns>
        public static string TransMapEventDataToStr(MapEventSelectData _Data)
        {

            // _Data.TexDesc is the fallback. Effect types with no case below, such as AddEquip or
            // ConCard, return it unchanged, and so does AddFood when no food is found.
            string temp = _Data.TexDesc;
            eMapEventEffectType effectType = _Data.EffectType;
            switch (effectType)
            {
                case eMapEventEffectType.CurHp:
                    int curIndex = _Data.EffectIdOrPower;
                    // EffectIdOrPower is read as a percentage of max HP. Example: 30 becomes rate
                    // 0.3, and with GetMaxHp() of 85 the product 25.5 goes to QTool.FloatCelling
                    // to get the whole number shown after "+".
                    float curRate = curIndex * 0.01f;
                    DreamPlayerMng dmCur = Singleton<DreamPlayerMng>.Instance;
                    curIndex = QTool.FloatCelling(dmCur.GetMaxHp() * curRate);
                    temp = TraneEventEffectTypeToStr(effectType) + "+" + curIndex;
                    break;

                case eMapEventEffectType.MaxHp:
                    int maxIndex = _Data.EffectIdOrPower;
                    float maxRate = maxIndex * 0.01f;
                    DreamPlayerMng dm = Singleton<DreamPlayerMng>.Instance;
                    // Same percentage scheme as CurHp, but the base is GetStartHp() and not
                    // GetMaxHp(). The two cases show different amounts for the same
                    // EffectIdOrPower when those values differ.
                    maxIndex = QTool.FloatCelling(dm.GetStartHp() * maxRate);
                    temp = TraneEventEffectTypeToStr(effectType) + "+" + maxIndex;
                    break;

                case eMapEventEffectType.HeroAtk:
                    // Attack, food power, gold and defense all show EffectIdOrPower as a flat "+N"
                    // after the label from TraneEventEffectTypeToStr.
                    temp = TraneEventEffectTypeToStr(effectType) + "+" + _Data.EffectIdOrPower;
                    break;

                case eMapEventEffectType.OpFoodPower:
                    temp = TraneEventEffectTypeToStr(effectType) + "+" + _Data.EffectIdOrPower;
                    break;

                case eMapEventEffectType.Gold:
                    temp = TraneEventEffectTypeToStr(effectType) + "+" + _Data.EffectIdOrPower;
                    break;

                case eMapEventEffectType.AddFood:
                    // EffectIdOrPower is a food id here, not an amount. The text is replaced only
                    // when MapFoodGenMng returns a food, so an unknown id keeps TexDesc.
                    Food food = Singleton<MapFoodGenMng>.Instance.GetFood(_Data.EffectIdOrPower);
                    if (food != null)
                        temp = "食物: " + food.GetName();
                    break;

                case eMapEventEffectType.Lan:
                    // Unlike TranDreamDescStr and TraneEventEffectTypeToStr, this call has no
                    // try/catch or null check, so it needs the DreamPlayerMng instance to be
                    // available.
                    bool isMp = Singleton<DreamPlayerMng>.Instance.GetIsMpFaction();
                    int index = _Data.EffectIdOrPower;
                    if (isMp)
                        temp = "真气: +" + index * 3;
                    else
                        temp = "怒气: +" + index;
                    break;

                case eMapEventEffectType.HeroDef:
                    temp = TraneEventEffectTypeToStr(effectType) + "+" + _Data.EffectIdOrPower;
                    break;

                // These effects have no amount to show. The text is just the effect name from
                // TraneEventEffectTypeToStr, which replaces TexDesc.
                case eMapEventEffectType.find3Card:
                case eMapEventEffectType.DisCardInfo:
                case eMapEventEffectType.UpgradeCardInfo:
                case eMapEventEffectType.shengjizhuangbei:
                case eMapEventEffectType.CopyOneCard:
                case eMapEventEffectType.findHightCard:
                case eMapEventEffectType.findEquip:
                case eMapEventEffectType.DisEquip:
                case eMapEventEffectType.CanEscape:
                case eMapEventEffectType.MoreHandCard:
                case eMapEventEffectType.SuckBlood:
                case eMapEventEffectType.FinshEventGetFood:
                case eMapEventEffectType.ShopPrice8:
                case eMapEventEffectType.PtrHurt:
                case eMapEventEffectType.SkillCdCut:
                case eMapEventEffectType.OneLife:
                    temp = TraneEventEffectTypeToStr(effectType);
                    break;
                default:
                    break;
            }

            return temp;
        }

        /// <summary>
        /// 根据类型转换为名字
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string TraneEventEffectTypeToStr(eMapEventEffectType _Type)
        {
            // Effect types with no case return an empty string. TransMapEventDataToStr joins that
            // with "+" and a number, so a missing name still shows the amount.
            string temp = string.Empty;
            switch (_Type)
            {
                case eMapEventEffectType.CurHp:
                    temp = "当前气血";
                    break;
                case eMapEventEffectType.MaxHp:
                    temp = "气血上限";
                    break;
                case eMapEventEffectType.HeroAtk:
                    temp = "攻击";
                    break;
                case eMapEventEffectType.OpFoodPower:
                    // Food power and AddFood share the "食物" label and Gold uses "金币". Both come
                    // from the info list through GetStr, so they follow any edit to those entries.
                    temp = QLangeage.GetStr(QLangeage.Common_Food);
                    break;
                case eMapEventEffectType.Gold:
                    temp = QLangeage.GetStr(QLangeage.Common_Gold);
                    break;
                // AddEquip and findEquip map to the same text, so the display cannot tell them
                // apart.
                case eMapEventEffectType.AddEquip:
                    temp = "获得装备";
                    break;
                case eMapEventEffectType.findEquip:
                    temp = "获得装备";
                    break;
                case eMapEventEffectType.ConCard:
                    temp = "获得武学";
                    break;
                case eMapEventEffectType.DisCardInfo:
                    temp = "遗忘武学";
                    break;
                case eMapEventEffectType.UpgradeCardInfo:
                    temp = "升级武学";
                    break;
                case eMapEventEffectType.HeroDef:
                    temp = "防御";
                    break;
                case eMapEventEffectType.AddFood:
                    temp = QLangeage.GetStr(QLangeage.Common_Food);
                    break;
                case eMapEventEffectType.DisEquip:
                    temp = "分解装备";
                    break;
                case eMapEventEffectType.shengjizhuangbei:
                    temp = "升级装备";
                    break;
                case eMapEventEffectType.CopyOneCard:
                    temp = "复制一张卡";
                    break;
                case eMapEventEffectType.CanEscape:
                    temp = "允许逃跑(限本层幻境)";
                    break;
                case eMapEventEffectType.MoreHandCard:
                    temp = "回合开始时多抽一张手牌";
                    break;
                case eMapEventEffectType.SuckBlood:
                    temp = "虹吸，伤害的20%转化为生命(限本层幻境)";
                    break;
                case eMapEventEffectType.FinshEventGetFood:
                    temp = "每次战斗胜利后获得一点食物(限本层幻境)";
                    break;
                case eMapEventEffectType.ShopPrice8:
                    temp = "商店中的物品8折(限本层幻境)";
                    break;
                case eMapEventEffectType.PtrHurt:
                    temp = "所有伤害变成穿刺伤害(限本层幻境)";
                    break;
                case eMapEventEffectType.SkillCdCut:
                    temp = "所有武侠技能cd减1";
                    break;
                case eMapEventEffectType.OneLife:
                    temp = "获得十字架(被动满血复活一次";
                    break;
                case eMapEventEffectType.Lan:
                    // Checks the singleton instance for null before asking for the faction.
                    // Without an instance the label falls back to "怒气" and no exception is raised.
                    bool isMp = Singleton<DreamPlayerMng>.Instance ==null?false:Singleton<DreamPlayerMng>.Instance.GetIsMpFaction();
                    if (isMp)
                        temp = "真气";
                    else
                        temp = "怒气";
                    break;
                case eMapEventEffectType.find3Card:
                    temp = "发现武学";
                    break;
                case eMapEventEffectType.findHightCard:
                    temp = "发现高级武学";
                    break;
                default:
                    break;
            }
            return temp;
        }

        /// <summary>
        /// 转换事件类型
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string TranMapEventTypeToStr(eMapEventType _Type)
        {
            // Gives the display name of a map event. RangeHero and MainHero share the same label.
            // HuoBanTalk has a UI panel in TranInfo but no case here, so it returns an empty name.
            string temp = string.Empty;

            switch (_Type)
            {
                case eMapEventType.TreasureBox:
                    temp = "宝箱";
                    break;
                case eMapEventType.Stele:
                    temp = "石碑";
                    break;
                case eMapEventType.BusinessPeople:
                    temp = "旅行商人";
                    break;
                case eMapEventType.Altar:
                    temp = "起点祭坛";
                    break;
                case eMapEventType.Bonfire:
                    temp = "燃火";
                    break;
                case eMapEventType.Corpse:
                    temp = "尸体";
                    break;
                case eMapEventType.Oblivion:
                    temp = "欧冶子";
                    break;
                case eMapEventType.ForgetWater:
                    temp = "遗忘泉";
                    break;
                case eMapEventType.Cave:
                    temp = "山洞";
                    break;
                case eMapEventType.Hospital:
                    temp = "医馆";
                    break;
                case eMapEventType.MysteryMan:
                    temp = "神秘人";
                    break;
                case eMapEventType.HeTong:
                    temp = "河童";
                    break;
                case eMapEventType.Tent:
                    temp = "帐篷";
                    break;
                case eMapEventType.Fighting:
                    temp = "战斗";
                    break;
                case eMapEventType.Boss:
                    temp = "最终boss";
                    break;
                case eMapEventType.RangeHero:
                    temp = "武侠事件";
                    break;
                case eMapEventType.MainHero:
                    temp = "武侠事件";
                    break;
                default:
                    break;
            }
            return temp;
        }

        /// <summary>
        /// 根据类型返回UI层名字
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string TranInfo(eMapEventType _Type)
        {
            // Returns the name of the UI panel that handles an event type, taken from the
            // QUIName_Dream enum. Types with no case keep None, so the caller receives the text
            // "None".
            QUIName_Dream ret = QUIName_Dream.None;

            switch (_Type)
            {
                case eMapEventType.TreasureBox:
                    ret = QUIName_Dream.MapEventTreasureBoxUICtr;
                    break;
                case eMapEventType.Stele:
                    ret = QUIName_Dream.MapEventSteleUICtr;
                    break;
                case eMapEventType.BusinessPeople:
                    ret = QUIName_Dream.MapEventShopUICtr;
                    break;
                case eMapEventType.Altar:
                    ret = QUIName_Dream.MapEventAltarUICtr;
                    break;
                case eMapEventType.Bonfire:
                    ret = QUIName_Dream.MapBofireUICtr;
                    break;
                case eMapEventType.Corpse:
                    ret = QUIName_Dream.MapEventCorpseUICtr;
                    break;
                case eMapEventType.Oblivion:
                    ret = QUIName_Dream.MapEventOblivionUICtr;
                    break;
                case eMapEventType.ForgetWater:
                    ret = QUIName_Dream.MapForgetWaterUICtr;
                    break;
                case eMapEventType.Cave:
                    ret = QUIName_Dream.MapCaveUICtr;
                    break;
                case eMapEventType.Hospital:
                    ret = QUIName_Dream.MapHospitalUICtr;
                    break;
                case eMapEventType.MysteryMan:
                    ret = QUIName_Dream.MapMysteryManUICtr;
                    break;
                case eMapEventType.HeTong:
                    ret = QUIName_Dream.MapHeTongUICtr;
                    break;
                case eMapEventType.HuoBanTalk:
                    ret = QUIName_Dream.MapGuideHuoBanUICtr;
                    break;
                case eMapEventType.Tent:
                    ret = QUIName_Dream.MapEventTentUICtr;
                    break;
                // Ordinary fights, both hero events and the boss all open the same fighting panel,
                // so they are told apart elsewhere and not by the panel name.
                case eMapEventType.Fighting:
                case eMapEventType.RangeHero:
                case eMapEventType.MainHero:
                case eMapEventType.Boss:
                    ret = QUIName_Dream.MapFightingUICtr;
                    break;
                default:
                    break;
            }
            // Enum ToString gives the member name, for example Fighting yields "MapFightingUICtr".
            // A renamed QUIName_Dream member therefore changes the returned text.
            return ret.ToString();
        }

        /// <summary>
        /// 卡牌特殊标记
        /// </summary>
        /// <param name="_Power"></param>
        /// <returns></returns>
        public static string TranInfoToStr(eCardSpecialPower _Power)
        {
            // Gives the keyword label for a card's special power. Powers with no case return an
            // empty string.
            string temp = string.Empty;
            switch (_Power)
            {
                case eCardSpecialPower.LianXie:
                    temp = "连携";
                    break;
                case eCardSpecialPower.GuYou:
                    temp = "固有";
                    break;
                case eCardSpecialPower.XunHuan:
                    temp = "循环";
                    break;
                case eCardSpecialPower.GongMing:
                    temp = "共鸣";
                    break;
                case eCardSpecialPower.HuaXing:
                    temp = "化形";
                    break;
                default:
                    break;
            }
            return temp;
        }

        /// <summary>
        /// 根据装备 转换成提示信息
        /// </summary>
        /// <param name="_Equip"></param>
        /// <returns></returns>
        public static string TranInfoToStr(EquipModel _Equip)
        {
            string temp = string.Empty;
            if (_Equip != null)
            {
                // The equipment name goes through QTool.ChangeStrColor with the same color string
                // used for green-quality text in AddQuaColor. A null equipment gives an empty
                // string, not a prefix alone.
                temp = "装备: " + QTool.ChangeStrColor(_Equip.GetGoodName(), "#59E800FF");
            }
            return temp;
        }

        /// <summary>
        /// 根据卡牌转换成提示信息
        /// </summary>
        /// <param name="_Card"></param>
        /// <returns></returns>
        public static string TranInfoToStr(JsonCardModel _Card)
        {
            string temp = string.Empty;
            if (_Card != null)
            {
                // Same pattern as the equipment overload: a null card gives an empty string,
                // otherwise a labeled name with the same color string.
                temp = "卡牌: " + QTool.ChangeStrColor(_Card.GetName(), "#59E800FF");
            }
            return temp;
        }

        public static string TranInfoToStr(ePlayCardErrorCode _Code)
        {
            string temp = string.Empty;
            // Only SummonLimit has a message. Every other error code returns an empty string, so
            // callers can show the result without first checking the code.
            if (_Code == ePlayCardErrorCode.SummonLimit)
            {
                temp = "最多同时存在三个宠物";
            }
            return temp;
        }

        /// <summary>
        /// 获取提示信息的 数量和颜色
        /// </summary>
        /// <param name="_Type"></param>
        /// <param name="_IsNum">是否是数字</param>
        /// <returns>[0] 文本 [1]颜色 16进制</returns>
        public static string[] GetHudInfo(eBattleResoultType _Type, out bool _IsNum , int _Value = 0)
        {
            // Returns a two-slot array: slot 0 is the text and slot 1 is a hex color string. Slot
            // 1 starts with a default color and _IsNum starts true, and each case overrides them.
            // Types with no case return slot 0 as null.
            string[] ret = new string[2];
            ret[1] = "#FFFFFFFF";
            _IsNum = true;
            switch (_Type)
            {
                case eBattleResoultType.Hp:
                    // For the numeric types, a _Value of 0 matches neither branch, so slot 0 stays
                    // null and slot 1 keeps the default color. Callers must expect a null text for
                    // zero.
                    if (0 < _Value)
                    {
                        ret[0] = "+" + _Value;
                        ret[1] = "#59E800FF";
                    }
                    else if (_Value < 0)
                    {
                        // A negative int already carries its minus sign through ToString, so only
                        // positive values get an explicit "+". Example: 7 gives "+7" and -7 gives
                        // "-7".
                        ret[0] = _Value.ToString();
                        ret[1] = "#DF9C1BFF";
                    }
                    break;

                case eBattleResoultType.OpExtraHp:
                    if (0 < _Value)
                    {
                        ret[0] = "+" + _Value;
                        ret[1] = "#7061BDFF";
                    }
                    else if (_Value < 0)
                    {
                        ret[0] = _Value.ToString();
                        ret[1] = ret[1] = "#7061BDFF";
                    }
                    break;

                case eBattleResoultType.Ap:
                    if (0 < _Value)
                    {
                        ret[0] = "+" + _Value;
                        ret[1] = "#E35A2CFF";
                    }
                    else if (_Value < 0)
                    {
                        ret[0] = _Value.ToString();
                        ret[1] = ret[1] = "#E35A2CFF";
                    }
                    break;

                case eBattleResoultType.Atk:
                    if (0 < _Value)
                    {
                        ret[0] = "+" + _Value;
                        ret[1] = "#8CD24FFF";
                    }
                    else if (_Value < 0)
                    {
                        ret[0] = _Value.ToString();
                        ret[1] = ret[1] = "#8CD24FFF";
                    }
                    break;

                case eBattleResoultType.Def:
                    if (0 < _Value)
                    {
                        ret[0] = "+" + _Value;
                        ret[1] = "#7161BDFF";
                    }
                    else if (_Value < 0)
                    {
                        ret[0] = _Value.ToString();
                        ret[1] = ret[1] = "#7161BDFF";
                    }
                    break;

                case eBattleResoultType.Mp:
                    if (0 < _Value)
                    {
                        ret[0] = "+" + _Value;
                        ret[1] = "#40ABE5FF";
                    }
                    else if (_Value < 0)
                    {
                        ret[0] = _Value.ToString();
                        ret[1] = ret[1] = "#40ABE5FF";
                    }

                    break;

                case eBattleResoultType.Gold:
                    if (0 < _Value)
                    {
                        ret[0] = "+" + _Value;
                        ret[1] = "#F7E355FF";
                    }
                    else if (_Value < 0)
                    {
                        ret[0] = _Value.ToString();
                        ret[1] = ret[1] = "#F7E355FF";
                    }
                    break;

                case eBattleResoultType.Dodge:
                    // Dodge, NoEffect and Immune mark the result as non-numeric and set text only
                    // when _Value is 1. Any other value gives null text. Dodge also keeps the
                    // default color and does not set its own.
                    _IsNum = false;
                    if (_Value == 1)
                    {
                        ret[0] = "闪避";
                    }
                    break;

                case eBattleResoultType.NoEffect:
                    _IsNum = false;
                    if (_Value == 1)
                    {
                        ret[0] = "卡牌无效";
                        ret[1] = "#DF9C1BFF";
                    }

                    break;

                case eBattleResoultType.Revolt:
                    // Revolt ignores _Value and always sets its text and color.
                    _IsNum = false;
                    ret[0] = "反抗";
                    ret[1] = "#DF9C1BFF";

                    break;

                case eBattleResoultType.Immune:
                    _IsNum = false;
                    if (_Value == 1)
                    {
                        ret[0] = "免疫";
                        ret[1] = "#DF9C1BFF";
                    }
                    break;

                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 伤害类型转换
        /// </summary>
        /// <param name="_Type"></param>
        /// <param name="_HaveDamge"></param>
        /// <returns></returns>
        public static string TranHurtTypeToStr(eHurtType _Type, bool _HaveDamge)
        {
            // Builds a damage label from an element word and an optional "伤害" suffix. Normal has
            // no element word, so with _HaveDamge it gives just "伤害", and without it an empty
            // string.
            string temp = string.Empty;
            bool isPtr = false;
            switch (_Type)
            {
                case eHurtType.All:
                    temp = "所有类型";
                    break;
                case eHurtType.Normal:
                    temp = string.Empty;
                    break;
                case eHurtType.Ice:
                    temp = "冰";
                    break;

                case eHurtType.Fire:
                    temp = "火";
                    break;

                case eHurtType.Drug:
                    temp = "毒";
                    break;

                case eHurtType.Ptr:
                    temp = "穿刺";
                    isPtr = true;
                    break;

                case eHurtType.YuanSu:
                    temp = "元素";
                    break;
                default:

                    break;
            }
            // The suffix is added before coloring, so for the piercing type the whole "穿刺伤害" text
            // is colored and not just the element word.
            if (_HaveDamge)
            {
                temp += "伤害";
            }
            if (isPtr)
            {
                // Only the piercing type gets a color. All other types return plain text.
                temp = QExtend.ChangeStrColor(temp, "#E83654FF");
            }
            return temp;
        }

        /// <summary>
        /// 技能工厂的时机显示
        /// </summary>
        /// <param name="_Type"></param>
        /// <param name="_Value"></param>
        /// <returns></returns>
        public static string TranInfoToStr(eTimingType _Type, float _Value)
        {
            // skillTiming is indexed directly by the enum's int value, with no offset or
            // try/catch. The table order must match eTimingType, and a value past its 22 entries
            // throws.
            string temp = skillTiming[(int)_Type];
            if (_Type == eTimingType.UseHandCount)
            {
                // Fills the "N" placeholder with the raw count. Example: a timing text of
                // "本回合打出N张牌" with _Value 3 becomes "本回合打出3张牌".
                temp = temp.Replace("N", _Value.ToString());
            }
            else if (_Type == eTimingType.DamgeMore)
            {
                // The threshold is a fraction and is shown as a percentage. Example: _Value 0.5
                // turns "N" into "50%".
                temp = temp.Replace("N", _Value * 100 + "%");
            }
            else if(_Type == eTimingType.GetBuff)
            {
                // Here _Value is cast to int and used as a buff type id. The buff name from
                // TplBuff is colored and appended after the timing text.
                temp += QExtend.ChangeStrColor(TplBuff.GetTplByType((int)_Value).GetBuffName(), "#E83654FF");
            }

            return temp;
        }

        /// <summary>
        ///  根据背包类型转换为对应的字符串
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string TraneBagTypeToStr(eBagType _Type)
        {
            // Gives the category label for a backpack type. Unlisted types return an empty string.
            string ret = string.Empty;
            switch (_Type)
            {
                case eBagType.Item:
                    ret = "道具";
                    break;
                case eBagType.Hero:
                    ret = "武魂";
                    break;
                case eBagType.Card:
                    ret = "秘籍";
                    break;
                case eBagType.Drug:
                    ret = "丹药";
                    break;
                case eBagType.Weapon:
                    ret = "神兵";
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 根据物品类型转换为字符串
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string TranGoodTypeToStr(eGoodType _Type)
        {
            // eGoodType.None is shown as currency and not as an empty label. Other unlisted types
            // return an empty string.
            string ret = string.Empty;
            switch (_Type)
            {
                case eGoodType.None:
                    ret = "货币";
                    break;
                case eGoodType.NormalItem:
                    ret = "普通道具";
                    break;
                case eGoodType.Are:
                    ret = "矿石";
                    break;
                case eGoodType.WeaponItem:
                    ret = "神兵图纸";
                    break;
                case eGoodType.Drug:
                    ret = "丹药";
                    break;
                case eGoodType.DreamEquip:
                    ret = "幻境中的装备";
                    break;
                case eGoodType.DreamItem:
                    ret = "幻境中的道具";
                    break;
                case eGoodType.HeroItem:
                    ret = "武魂";
                    break;
                case eGoodType.Hero:
                    ret = "武侠";
                    break;
                case eGoodType.CardItem:
                    ret = "残章";
                    break;
                case eGoodType.Card:
                    ret = "秘籍";
                    break;
                case eGoodType.TreasureMap:
                    ret = "藏宝图";
                    break;

                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 根据5种品质获取文字颜色
        /// </summary>
        /// <param name="_Quality"></param>
        /// <returns></returns>
        public static string TranInfoToStr(eFiveQuationType _Quality)
        {
            // Gives the color name of a quality tier, such as "白色" for White.
            // TranFiveQuationTypeToStr gives the rarity name for the same tiers.
            string temp = string.Empty;
            switch (_Quality)
            {
                case eFiveQuationType.White:
                    temp = "白色";
                    break;
                case eFiveQuationType.Green:
                    temp = "绿色";
                    break;
                case eFiveQuationType.Blue:
                    temp = "蓝色";
                    break;
                case eFiveQuationType.Purple:
                    temp = "紫色";
                    break;
                case eFiveQuationType.Orange:
                    temp = "橙色";
                    break;
                default:
                    break;
            }
            return temp;
        }

        public static string TranInfoToStr(eThreeQuationType _Quality)
        {
            // Only the three upper tiers exist in this enum, and they reuse the color names of the
            // five-tier version.
            string temp = string.Empty;
            switch (_Quality)
            {
                case eThreeQuationType.Blue:
                    temp = "蓝色";
                    break;
                case eThreeQuationType.Purple:
                    temp = "紫色";
                    break;

                case eThreeQuationType.Orange:
                    temp = "橙色";
                    break;
                default:
                    break;
            }
            return temp;
        }

        public static string TranInfoToStr(eActorType _Type)
        {
            // Gives which side an effect targets. Any value other than the three listed returns an
            // empty string.
            string temp = string.Empty;
            switch (_Type)
            {
                case eActorType.Self:
                    temp = "己方";
                    break;
                case eActorType.Other:
                    temp = "敌方";
                    break;
                case eActorType.Double:
                    temp = "敌我双方";
                    break;
            }
            return temp;
        }

        public static string TranInfoToStr(ePlayerProperty _Type)
        {
            // Unlike the map-event Lan handling, Mp here is always "真气" and Ap is always "怒气",
            // whatever the player's faction.
            string temp = string.Empty;
            switch (_Type)
            {
                case ePlayerProperty.Hp:
                    temp = "气血";
                    break;
                case ePlayerProperty.Mp:
                    temp = "真气";
                    break;
                case ePlayerProperty.Atk:
                    temp = "攻击";
                    break;
                case ePlayerProperty.Ap:
                    temp = "怒气";
                    break;
                case ePlayerProperty.Food:
                    temp = "食物";
                    break;
                case ePlayerProperty.Gold:
                    temp = "金币";
                    break;
                case ePlayerProperty.Def:
                    temp = "防御";
                    break;
                default:
                    break;
            }
            return temp;
        }

        public static string TranTriggerConditionToStr(eTriggerCondition _Type)
        {
            // The trigger enum is one-based against the table. Value 3 reads index 2 ("被丢弃时:"),
            // and 0 or negative values are clamped to index 0, the empty entry. Values past 16 are
            // not clamped and throw.
            int index = (int)_Type - 1;
            if (index < 0)
            {
                index = 0;
            }
            string temp = eTriggerConditionStr1[index];
            return temp;
        }

        /// <summary>
        ///  触发条件说明信息
        /// </summary>
        /// <param name="_Con"></param>
        /// <returns></returns>
        public static string GetExplainInfo(eTriggerCondition _Con)
        {
            // Uses the same offset and clamp as TranTriggerConditionToStr. eTriggerConditionStr2
            // has the same 16 entries as eTriggerConditionStr1, so one enum value gives a matching
            // name and explanation; conditions without an explanation hold empty strings.
            int index = (int)_Con - 1;
            if (index < 0)
            {
                index = 0;
            }
            string temp = eTriggerConditionStr2[index];
            return temp;
        }

        /// <summary>
        /// 武侠阵营显示
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string TranHeroFactionToStr(eHeroFaction _Type)
        {
            // Gives the label for a hero faction, with All shown as the generic "武侠". Unlisted
            // factions return an empty string.
            string ret = string.Empty;
            switch (_Type)
            {
                case eHeroFaction.HaoXia:
                    ret = "豪侠";
                    break;
                case eHeroFaction.CiKe:
                    ret = "刺客";
                    break;
                case eHeroFaction.YouXia:
                    ret = "游侠";
                    break;
                case eHeroFaction.QiZong:
                    ret = "气宗";
                    break;
                case eHeroFaction.All:
                    ret = "武侠";
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        ///  装备位置显示
        /// </summary>
        /// <param name="_Pos"></param>
        /// <returns></returns>
        public static string TranInfoToStr(eEquipPos _Pos)
        {
            string ret = string.Empty;
            try
            {
                // Equipment positions are one-based against equipPosDesc: value 1 reads index 0
                // ("头盔"). Values outside 1 to 5 throw inside the try and return an empty string.
                ret = equipPosDesc[(int)_Pos - 1];
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// 5中类型的装备显示
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string TranFiveQuationTypeToStr(eFiveQuationType _Type)
        {
            // Gives the rarity names for the five quality tiers. The color names for the same enum
            // come from TranInfoToStr(eFiveQuationType).
            string ret = string.Empty;
            switch (_Type)
            {
                case eFiveQuationType.White:
                    ret = "普通";
                    break;
                case eFiveQuationType.Green:
                    ret = "优秀";
                    break;
                case eFiveQuationType.Blue:
                    ret = "稀有";
                    break;



                case eFiveQuationType.Purple:
                    ret = "史诗";
                    break;

                case eFiveQuationType.Orange:
                    ret = "传奇";
                    break;

                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 给文字增加品质颜色
        /// </summary>
        /// <param name="_Str"></param>
        /// <param name="_Qu"></param>
        /// <returns></returns>
        public static string AddQuaColor(string _Str, eFiveQuationType _Qu = eFiveQuationType.None)
        {
            // Picks a hex color string for the quality tier. None and any unlisted tier leave
            // colorStr empty.
            string colorStr = string.Empty;
            switch (_Qu)
            {
                case eFiveQuationType.None:
                    break;
                case eFiveQuationType.White:
                    colorStr = "#FFFFFFFF";
                    break;
                case eFiveQuationType.Green:
                    colorStr = "#59E800FF";
                    break;
                case eFiveQuationType.Blue:
                    colorStr = "#55D1F2FF";
                    break;
                case eFiveQuationType.Purple:
                    colorStr = "#E029FDFF";
                    break;
                case eFiveQuationType.Orange:
                    colorStr = "#E28F00FF";
                    break;
                default:
                    break;
            }
            // An empty color means no coloring, so None, the default argument, returns the input
            // string unchanged.
            return string.IsNullOrEmpty(colorStr)?_Str:QTool.ChangeStrColor(_Str, colorStr);
        }


        /// <summary>
        /// 根据卡牌工厂获取卡牌工厂名字
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static string TranInfoToStr(eCardFaction _Type)
        {
            string temp;
            try
            {
                // Card faction values start at 100, so 100 reads index 0 ("中立") and 104 reads
                // index 4 ("气宗"). Anything outside 100 to 104 is caught and returns an empty
                // string.
                temp = strCardFaction[(int)_Type - 100];
            }
            catch
            {
                temp = string.Empty;
            }
            return temp;
        }

        public static string TranInfoToStr(eCardType _Type)
        {
            int index;
            string temp;
            try
            {
                index = (int)_Type;
                // No offset here: index 0 of strCardType is an empty string, so a card type with
                // value 0 shows nothing. Values past its seven entries are caught and return an
                // empty string.
                temp = strCardType[index];
            }
            catch
            {
                temp = string.Empty;
            }
            return temp;
        }

        public static string TranInfoToStr(eCardSubType _Type)
        {
            string ret = string.Empty;
            // Each sub-type maps to a fixed position in strCardSubType, so the switch does not
            // depend on the enum's int values. Values with no case return an empty string.
            switch (_Type) {
				 case eCardSubType.Null:
                        ret = QLangeage.strCardSubType[0];
                    break;
                case eCardSubType.DaoJian:
                        ret = QLangeage.strCardSubType[1];
                    break;
                case eCardSubType.QuangZhang:
                        ret = QLangeage.strCardSubType[2];
                    break;
                case eCardSubType.GunBang:
                        ret = QLangeage.strCardSubType[3];
                    break;
                case eCardSubType.AnQi:
                        ret = QLangeage.strCardSubType[4];
                    break;
                case eCardSubType.ZhenQi:
                        ret = QLangeage.strCardSubType[5];
                    break;
                case eCardSubType.Bing:
                        ret = QLangeage.strCardSubType[6];
                    break;
                case eCardSubType.Huo:
                        ret = QLangeage.strCardSubType[7];
                    break;
                case eCardSubType.Du:
                        ret = QLangeage.strCardSubType[8];
                    break;
                default:
                    break;
            }
            return ret;
        }

        public static string TranInfoToStr (eMapEventType _Type ){
            // eventTypeStr is one-based against the enum, so value 1 reads index 0. Nothing
            // catches an out-of-range index, and the table has only 13 entries.
            return eventTypeStr[(int)_Type-1];
        }

        /// <summary>
        /// 根据不同的等级 替换描述中[]内对应等级的数值
        /// </summary>
        /// <param name="_Str"></param>
        /// <param name="_Level"></param>
        /// <returns></returns>
        public static string TranStr(string _Str , int _Level){

            // Picks a per-level value from a bracketed, comma-separated list in a description.
            // Example: "造成[5,8,12]点伤害" at level 2 gives "造成8点伤害". Text without "[" is returned
            // unchanged.
            string result = _Str;

            if(_Str.Contains("[")){
                // 拿到描述中出现[]的位置
                int start = _Str.IndexOf('[');
                // Both IndexOf calls find the first bracket of each kind, so only the first
                // bracket group is used. Later groups with different text stay in the result as
                // written.
                int end = _Str.IndexOf(']')+1;

                // 截取出 [] 及其中的内容
                string tempDesc = _Str.Substring(start , end-start);
                string resultStr = tempDesc.Replace("[",string.Empty);
                resultStr = resultStr.Replace("]",string.Empty);
                // The bracket text without its brackets is split on commas, one value per level.
                // "[5,8,12]" gives the values 5, 8 and 12.
                string []strs = resultStr.Split(',');
                int index = 0;
                // A level past the number of values falls back to the first one. Level 4 with
                // three values shows "5", not the last value.
                if(_Level-1 < strs.Length){
                    index = _Level-1;
                }
                // Replace swaps every occurrence of the exact bracket text, so an identical group
                // repeated in the string is also resolved.
                result = result.Replace(tempDesc ,strs[index]);
            }
            return result;

        }

		/// <summary>
		/// Each constant is a position in the info list and is read through GetStr. The trailing
		/// comment gives the text expected at that position. New strings must be added to the end
		/// of info, because inserting earlier shifts every later constant's meaning.
		/// </summary>
		public static int ShiBei_Qua = 0;//"品质";
		public static int ShiBei_Fac= 1;//"职业";
		public static int Common_Need = 2;//"需要";
		public static int ShiBei_Hero = 3;//"武侠";
		public static int ShiBei_Error_HeroSame = 4;//"不能选择相同武侠";
		public static int Common_ExitGame = 5;//"双击退出游戏";
		public static int Formula_Fail = 6;//"合成失败";
		public static int Common_NameNoSuit = 7;//"名字不合法，请重新输入";
		public static int Login_NoName = 8;//"请输入名字";
		public static int Hero_Mai_Fail = 9;//"打通经脉失败";
		public static int Hero_Mai_Sus = 10;//"打通经脉成功";

		public static int Common_NoOpen = 11;//"施工中，暂未开放";
		public static int Army_ChangeFail = 12;//"更换阵容失败";
		public static int Hero_ItemNoEnough = 13;//"武魂不足，无法突破";
		public static int Common_Yes = 14;//"是";
		public static int Common_No = 15;//"否";
		public static int Hero_SureUpgrade = 16;//"确认突破武侠?";
		public static int Hero_NoHero = 17;//"未拥有武侠";
		public static int Hero_Equip = 18;//"装备";
		public static int Hero_DisEquip = 19;//"卸下";
		public static int Hero_Change = 20;//"替换";
		public static int ShiBei_RefeshFail = 21;//"正在参悟，无法刷新";
		public static int ShiBei_SureUse = 22;//"刷新参悟信息吗？";
		public static int Common_Diammon = 23;//"元宝";
		public static int Common_SureUse = 24;//"确认花费";
		public static int Dream_Continu = 25;//"继续";

		public static int Dream_End = 26;//"结束";
		public static int Dream_ContineTitle = 27;//"是否继续上次幻境探险?";
		public static int Army_NoMainHero = 28;//"请先配置主战武侠";
		public static int Login_NoUserName = 29;//"请输入账号";
		public static int Dream = 30;//"幻境";
		public static int ShiBei_SelectHero = 31;//"请选满武侠";
		public static int ShiBei_Study = 32;//"参悟";
		public static int ShiBei_Error_Studying = 33;//"正在参悟中";
		public static int Common_Qua_Orange = 34;//"传奇";
		public static int Common_Qua_Purple = 35;//"史诗";

		public static int Common_Qua_Blue = 36;//"稀有";
		public static int ShiBei_QuickFinsh = 37;//"快速完成吗?";
		public static int DreamSelect_Army = 38;//"请选择阵容";
		public static int Common_NoEnough = 39;//"不足";
		public static int Common_Error_GeFail = 40;//"领取失败";
		public static int Common_Food = 41;//"食物";
		public static int Common_Gold = 42;//"金币";
		public static int Common_Hp = 43;//"气血";
		public static int Common_NoHave = 44;//"未拥有";
		public static int Common_HeroDead = 45;//"您已经死亡";

		public static int Battling_ShiZiJia = 46;//"失去十字架，满血复活";
		public static int Battling_Guide_NoDead = 47;//"新手引导无敌";
		public static int Battling_Bofire_Fail = 48;//"祈福失败";
		public static int Battling_Bofire_Thank = 49;//"拜受";
		public static int Battling_Common_Leave = 50;//"绕过去";
		public static int Battling_WeaponDeal = 51;//"神兵效果触发";
		public static int Battling_SuitDeal = 52;//"套装效果触发";
		public static int Hero_Mai_AllOpen = 53;//"全通";

		/// <summary>
		/// Meridian point names for GetMaiStr. Each array holds ten entries, so valid indexes there
		/// are 0 to 9.
		/// </summary>
		public static string[] arrayRen = new string[]{"会阴","曲骨","中级",
            "关元","阴交","下脘","中脘","上脘",
            "天突","廉泉",};
		public static string[] arrayDu = new string[]{"长强","命门","中枢",
            "陶道","大椎","哑门","风府","脑户",
            "百会","神庭",};

		/// <summary>
		/// Difficulty labels read by GetHartInfo. Their order, from first to fifth, matches star
		/// levels 1 to 5.
		/// </summary>
		public static List<string> MapHart = new List<string>(){"简单","普通","困难","噩梦","地狱"};
		public static List<string> MapDiffuct = new List<string>(){"一层","二层","三层","四层","五层"};
		/// <summary>
		/// Backing list for GetStr and the int constants above. It holds 54 entries, from index 0
		/// ("品质") to 53 ("全通"), and the numbered comments inside mark every fifth or tenth position
		/// to help keep the constants in step.
		/// </summary>
		private static List<string> info = new List<string>(){
            /*
			 *  在这里增加描述
			 */

            // 策划配置表格
			"品质",//0
			"职业",
			"需要",
			"武侠",
			"不能选择相同武侠",  //4
			"双击退出游戏",
			"合成失败",
			"名字不合法，请重新输入",
			"请输入名字",
			"打通经脉失败",
            
            //10
			"打通经脉成功",
			"施工中，暂未开放",
			"更换阵容失败",
			"武魂不足，无法突破",
			"是",
            
            "否",
			"确认突破武侠?",
			"未拥有武侠",
			"装备",
			"卸下",
            
            //20
			"替换",
			"正在参悟，无法刷新",
			"刷新参悟信息吗？",
			"元宝",
			"确认花费",
            
			"继续",
			"结束",
			"是否继续上次幻境探险?",
			"请先配置主战武侠",
			"请输入账号",
            
            //30
			"幻境",
			"请选满武侠",
			"参悟",
			"正在参悟中",
			"传奇",
            
			"史诗",
			"稀有",
			"快速完成吗?",
			"请选择阵容",
			"不足",
            
			"领取失败",
			"食物",
			"金币",
			"气血",
			"未拥有",
            
			"您已经死亡",
			"失去十字架，满血复活",
			"新手引导无敌",
			"祈福失败",
			"拜受",
            
			"绕过去",
			"神兵效果触发",
			"套装效果触发",
			"全通",

        };

		/// <summary>
		/// Labels for the end-of-run score rows read by GetEndDreamScore, indexes 0 to 6.
		/// </summary>
		private static string[] endScore = new string[]{"触发事件",
			"击败敌人","击败武侠","击败带头大哥",
			"获得卡牌","获得装备" , "总分"};

		/// <summary>
		/// Timing texts read by TranInfoToStr(eTimingType) in enum order. The two entries
		/// containing "N" are the ones that method fills with a value. "回合开始" appears twice, at
		/// indexes 1 and 15.
		/// </summary>
		private static string[] skillTiming = new string[]{"主动打出",
			"回合开始" , "回合结束" , "恢复气血" ,"获得怒气","获得真气", "获得护甲",
			"闪避" , "抽过牌" , "受到过伤害", "打出过卡牌",
			"本回合打出N张牌" , "丢弃过卡牌" , "移除过卡牌",
			"战斗开始", "回合开始","造成过伤害", "失去所有护甲",
			"获得","洗牌","本回合受伤超过N气血","没有手牌"};

		/// <summary>
		/// 触发条件说明
		/// </summary>
		private static string[] eTriggerConditionStr1 = new string[] {
			string.Empty,//-1
			"回合开始时",
			"被丢弃时:" ,
			"追击" ,
			"连击" ,
			"唯一"  ,//5
			"终结",
			"碾压",
			"狂暴" ,
			"博学",
			"专精",
			"对方冰冻时:"  ,
			"对方中毒时:" ,
			"对方灼烧时:"  ,
			string.Empty,
			string.Empty,
		};

		/// <summary>
		///触发条件说明2
		///和条件1 批次性
		/// </summary>
		private static string[] eTriggerConditionStr2 = new string[] {
			string.Empty,//-1
			string.Empty,
			string.Empty ,
			"当此牌造成的伤害被敌方躲闪时" ,//上一张打出的牌未攻击到 不触发
			"当打出的上一张牌是同职业牌时触发" ,
			"当此牌为本回合打出的第一张同名牌时"  ,//5//上一张打出的牌为其他名字的牌 不触发
			"当此牌为手牌中的最后一张牌时",//手牌为0 或者 没有牌张牌 不触发
			"当敌方的气血小于50%时",//敌方气血大于50% 不触发
			"当己方的气血小于50%时" , // 己方气血大于50%  不触发
			"当手牌数量不小于6张时"  ,//手牌小于6张 不触发
			"当手牌中只有同职业卡牌时",
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
		};
		
		/// <summary>
		/// 装备的说明
		/// </summary>
        public static List<string> equipPosDesc = new List<string>() { "头盔", "饰品", "衣服", "手套", "鞋子" };

        /// <summary>
        /// 卡牌工厂
        /// </summary>
        private static string[] strCardFaction = new string[] { "中立", "豪侠", "刺客", "游侠", "气宗" };
        /// <summary>
        /// 卡牌类型
        /// </summary>
        private static string[] strCardType = new string[] { string.Empty, "外功", "内功", "阵法", "反制", "召唤" ,"陷阱" };
        /// <summary>
        /// 卡牌的子类型
        /// </summary>
        private static string[] strCardSubType = new string[] { "空", "刀剑", "拳掌", "棍棒", "暗器", "真气", "冰", "火", "毒" };

		/// <summary>
		/// Strings returned by TranInfoToStr(eMapEventType) and used as they are. The table holds
		/// 13 entries, and index 0 belongs to enum value 1.
		/// </summary>
		private static string[] eventTypeStr = new string[]{"sjbaoxiang","sjshibei","sjshangren",
            "sjjitan","sjgouhuo","sjshangbing","sjouyezi",
            "sjyiwangquang","sjlaotou","sjyisheng",
            "sjshenmishangren","sjhetong","sjzhangpeng"};
	}

}
