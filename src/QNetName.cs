/*
 * Holds the message names exchanged with the server as public static strings: Requre holds names
 * the client sends and CallBack holds names it listens for. Passed to QNetMng.RequreInfo, a Requre
 * value becomes the single top-level JSON key of the request. A CallBack value given to AddEvent
 * or AddEventLua is compared against the property name that EnqueMsg keeps from each received
 * object. The fields are static rather than const, so they are read at run time and can be
 * reassigned.
 */
using XLua;

namespace JiangHu
{
    [Hotfix]
    public static class QNetName
    {
        #region 客户端发送的数据
        /// <summary>
        /// The string value is what reaches the server, not the field name. UpgradeCardSraeReq
        /// holds "UpgradeCardStarReq", FinishHeTong holds "FinishHeTongReq" and DefeatBoss holds
        /// "DefeatBossReq", so callers use the field while the server sees the value.
        /// </summary>
        public static class Requre
        {
            /// <summary>
            /// 创建角色
            /// </summary>
            public static string CreatePlayReq = "CreatePlayerReq";

            /// <summary>
            /// 登录请求
            /// </summary>
            public static string LoginReq = "LoginReq";

            /// <summary>
            /// 登出
            /// </summary>
            public static string LogoutReq = "LogoutReq";

            /// <summary>
            /// 组队
            /// </summary>
            public static string SetTeamReq = "SetTeamReq";

            /// <summary>
            /// 抽卡
            /// </summary>
            public static string DrawReq = "DrawReq";

            /// <summary>
            /// 装上武器
            /// </summary>
            public static string EquipWeaponReq = "EquipWeaponReq";

            /// <summary>
            /// 脱下武器
            /// </summary>
            public static string UnequipWeaponReq = "UnequipWeaponReq";

            /// <summary>
            /// 升英雄星级
            /// </summary>
            public static string UpgradeHeroStarReq = "UpgradeHeroStarReq";

            /// <summary>
            /// 武将升级
            /// </summary>
            public static string TransmuteReq = "TransmuteReq";

            /// <summary>
            /// 升级武将武器
            /// </summary>
            public static string WeaponUpgradeReq = "WeaponUpgradeReq";

            /// <summary>
            /// 修理武器
            /// </summary>
            public static string WeaponFixReq = "WeaponFixReq";

            /// <summary>
            /// 激活武将经脉
            /// </summary>
            public static string ActiveMeridianReq = "ActiveMeridianReq";

            /// <summary>
            /// Each of the five dreamland requests has a CallBack field with the same stem ending
            /// in Res; this one pairs with EnterDreamlandRes.
            /// </summary>
            public static string EnterDreamlandReq = "EnterDreamlandReq";
            public static string InitDreamlandFloorReq = "InitDreamlandFloorReq";

            public static string SetDreamlandOpInfoReq = "SetDreamlandOpInfoReq";
            public static string SetDreamlandPlayerInfoReq = "SetDreamlandPlayerInfoReq";

            public static string EndDreamlandReq = "EndDreamlandReq";
            /// <summary>
            /// GetTaskReq, FetchTaskReq, FetchMailReq, GetAchieveReq and FetchAchieveAwardReq each
            /// have a same-stem Res field in CallBack. AddMailRes on that side has no request here.
            /// </summary>
            public static string GetTaskReq = "GetTaskReq";
            public static string FetchTaskReq = "FetchTaskReq";
            public static string FetchMailReq = "FetchMailReq";
            public static string GetAchieveReq = "GetAchieveReq";
            public static string FetchAchieveAwardReq = "FetchAchieveAwardReq";
            /// <summary>
            /// FetchDreamlandAwardReq, GetShopInfoReq and ShopBuyReq likewise have Res fields with
            /// matching stems.
            /// </summary>
            public static string FetchDreamlandAwardReq = "FetchDreamlandAwardReq";
            public static string GetShopInfoReq = "GetShopInfoReq";
            public static string ShopBuyReq = "ShopBuyReq";

            /// <summary>
            /// 自定义头像
            /// </summary>
            public static string GetSteleReq = "GetSteleReq";

            /// <summary>
            /// 自定义头像刷新
            /// </summary>
            public static string RefreshSteleReq = "RefreshSteleReq";

            /// <summary>
            /// 自定义头像重铸
            /// </summary>
            public static string StartSteleReq = "StartSteleReq";

            /// <summary>
            /// 自定义头像确认刷新
            /// </summary>
            public static string FetchSteleReq = "FetchSteleReq";

            /// <summary>
            /// 更改头像
            /// </summary>
            public static string SetHeadIdReq = "SetHeadIdReq";

            /// <summary>
            /// 角色改名
            /// </summary>
            public static string SetNameReq = "SetNameReq";

            /// <summary>
            /// 武将升卡牌星级
            /// </summary>
            public static string UpgradeCardSraeReq = "UpgradeCardStarReq";

            /// <summary>
            /// 进度记录
            /// </summary>
            public static string SetGuideReq = "SetGuideReq";

            /// <summary>
            /// 买胶片
            /// </summary>
            public static string BuyReelReq = "BuyReelReq";

            /// <summary>
            /// 完成合体
            /// </summary>
            public static string FinishHeTong = "FinishHeTongReq";

            /// <summary>
            /// 结束战斗
            /// </summary>
            public static string DefeatBoss = "DefeatBossReq";

            /// <summary>
            /// Each of these six names has a same-stem Res field in CallBack, with AppChargeRes
            /// listed near the end of that class.
            /// </summary>
            public static string GetServerTimeReq = "GetServerTimeReq";
            public static string UseItemReq = "UseItemReq";
            public static string AppChargeReq = "AppChargeReq";
            public static string FetchVipGiftReq = "FetchVipGiftReq";
            public static string GetVipInfoReq = "GetVipInfoReq";
            public static string SetGundamHeroReq = "SetGundamHeroReq";

            /// <summary>
            /// 剧情完成奖励
            /// </summary>
            public static string FetchStoryAwardReq = "FetchStoryAwardReq";

            /// 竞技场
            /// 刷新
            public static string RefreshArenaInfoReq = "RefreshArenaInfoReq";

            /// 挑战
            public static string ArenaBattleReq = "ArenaBattleReq";

            /// 取得排行榜
            public static string GetArenaRankReq = "GetArenaRankReq";

            /// 取得回放数据
            public static string ReplayReq = "ReplayReq";

            /// 远征
            public static string GetExpeditionReq = "GetExpeditionReq";

            /// <summary>
            /// The expedition requests GetExpeditionReq, ResetExpeditionReq, ExpeditionBattleReq
            /// and GetExpeditionAwardReq each have a matching Res field.
            /// </summary>
            public static string ResetExpeditionReq = "ResetExpeditionReq";

            public static string ExpeditionBattleReq = "ExpeditionBattleReq";

            public static string GetExpeditionAwardReq = "GetExpeditionAwardReq";

            /// <summary>
            /// Of the explore requests, only ExploreReq has a same-stem CallBack field, ExploreRes;
            /// ExploreBattleReq and GetExploreAwardReq have none.
            /// </summary>
            public static string ExploreBattleReq = "ExploreBattleReq";

            public static string ExploreReq = "ExploreReq";

            public static string GetExploreAwardReq = "GetExploreAwardReq";

            /// <summary>
            /// The expedition and arena shop purchases have ExpeditionShopBuyRes and
            /// ArenaShopBuyRes as counterparts.
            /// </summary>
            public static string ExpeditionShopBuyReq = "ExpeditionShopBuyReq";
            public static string ArenaShopBuyReq = "ArenaShopBuyReq";

            /// <summary>
            /// Taking gear on and taking it off share one CallBack name, GundamEquipRes, so a
            /// handler on that name cannot tell the two apart by name alone.
            /// </summary>
            public static string GundamEquipTakeOnReq = "GundamEquipTakeOnReq";

            public static string GundamEquipTakeOffReq = "GundamEquipTakeOffReq";

            /// <summary>
            /// EquipDecomposeReq has no same-stem Res field in CallBack.
            /// </summary>
            public static string EquipDecomposeReq = "EquipDecomposeReq";

            /// <summary>
            /// EquipLevelUpgradeReq and RefreshEquipReq have the counterparts EquipLevelUpgradeRes
            /// and RefreshEquipRes.
            /// </summary>
            public static string EquipLevelUpgradeReq = "EquipLevelUpgradeReq";
            public static string RefreshEquipReq = "RefreshEquipReq";

            /// <summary>
            /// TeachingEndReq and BuyApReq both have Res counterparts, TeachingEndRes and BuyApRes.
            /// </summary>
            public static string TeachingEndReq = "TeachingEndReq";
            public static string BuyApReq = "BuyApReq";
        }
        #endregion

        #region 服务器返回的数据
        /// <summary>
        /// These names are looked up in a Dictionary&lt;string, ...&gt; with the default
        /// case-sensitive comparer, so only the exact value matches. AddItemRes holds
        /// "AddItemsRes", RemoveItemRes holds "RemoveItemsRes" and AddMapRes holds "AddMapsRes".
        /// DefeatBoss exists here and in Requre with different values, so it must be written
        /// qualified.
        /// </summary>
        public static class CallBack
        {
            /// <summary>
            /// 登录请求返回
            /// </summary>
            public static string LoginRes = "LoginRes";

            /// <summary>
            /// 登出
            /// </summary>
            public static string LogoutRes = "LogoutRes";

            /// <summary>
            /// 错误
            /// </summary>
            public static string WarningRes = "WarningRes";

            /// <summary>
            /// 组队
            /// </summary>
            public static string SetTeamRes = "SetTeamRes";

            /// <summary>
            /// 修改钻石返回
            /// </summary>
            public static string ChangeDiamondRes = "ChangeDiamondRes";

            /// <summary>
            /// 修改金钱返回
            /// </summary>
            public static string ChangeGoldRes = "ChangeGoldRes";

            /// <summary>
            /// 修改体力相应
            /// </summary>
            public static string ChangeAPRes = "ChangeAPRes";

            /// 用户物品增加
            public static string AddItemRes = "AddItemsRes";

            /// 用户物品减少
            public static string RemoveItemRes = "RemoveItemsRes";

            /// 用户地图移出
            public static string RemoveMapsRes = "RemoveMapsRes";

            /// 用户地图增加
            public static string AddMapRes = "AddMapsRes";

            /// 增加英雄
            public static string AddHeroRes = "AddHeroRes";

            /// <summary>
            /// 抽卡
            /// </summary>
            public static string DrawHeroRes = "DrawHeroRes";

            /// <summary>
            /// 装上武器
            /// </summary>
            public static string EquipWeaponRes = "EquipWeaponRes";

            /// <summary>
            /// 脱下武器
            /// </summary>
            public static string UnequipWeaponRes = "UnequipWeaponRes";

            /// <summary>
            /// 升英雄星级
            /// </summary>
            public static string UpgradeHeroStarRes = "UpgradeHeroStarRes";

            /// <summary>
            /// 武将升级
            /// </summary>
            public static string TransmuteRes = "TransmuteRes";

            /// <summary>
            /// 升级武将武器
            /// </summary>
            public static string WeaponUpgradeRes = "WeaponUpgradeRes";

            /// <summary>
            /// 修理武器
            /// </summary>
            public static string WeaponFixRes = "WeaponFixRes";

            /// <summary>
            /// 激活武将经脉
            /// </summary>
            public static string ActiveMeridianRes = "ActiveMeridianRes";

            /// <summary>
            /// Replies for the five dreamland requests, one per request stem.
            /// </summary>
            public static string EnterDreamlandRes = "EnterDreamlandRes";
            public static string InitDreamlandFloorRes = "InitDreamlandFloorRes";

            public static string SetDreamlandOpInfoRes = "SetDreamlandOpInfoRes";
            public static string SetDreamlandPlayerInfoRes = "SetDreamlandPlayerInfoRes";

            public static string EndDreamlandRes = "EndDreamlandRes";
            public static string GetTaskRes = "GetTaskRes";
            public static string FetchTaskRes = "FetchTaskRes";
            /// <summary>
            /// AddMailRes has no request field, while FetchMailRes matches FetchMailReq.
            /// </summary>
            public static string AddMailRes = "AddMailRes";
            public static string FetchMailRes = "FetchMailRes";
            public static string GetAchieveRes = "GetAchieveRes";
            public static string FetchAchieveAwardRes = "FetchAchieveAwardRes";
            public static string FetchDreamlandAwardRes = "FetchDreamlandAwardRes";
            public static string GetShopInfoRes = "GetShopInfoRes";
            public static string ShopBuyRes = "ShopBuyRes";

            /// <summary>
            /// 自定义头像
            /// </summary>
            public static string GetSteleRes = "GetSteleRes";

            /// <summary>
            /// 自定义头像刷新
            /// </summary>
            public static string RefreshSteleRes = "RefreshSteleRes";

            /// <summary>
            /// 自定义头像重铸
            /// </summary>
            public static string StartSteleRes = "StartSteleRes";

            /// <summary>
            /// 自定义头像确认刷新
            /// </summary>
            public static string FetchSteleRes = "FetchSteleRes";

            /// <summary>
            /// 更改头像
            /// </summary> 
            public static string SetHeadIdRes = "SetHeadIdRes";

            /// <summary>
            /// 角色改名
            /// </summary>
            public static string SetNameRes = "SetNameRes";

            /// <summary>
            /// 获取任务奖励
            /// </summary>
            public static string GetAwardRes = "GetAwardRes";

            /// <summary>
            /// 升卡牌
            /// </summary>
            public static string UpgradeCardStarRes = "UpgradeCardStarRes";

            /// <summary>
            /// 记录进度
            /// </summary>
            public static string SetGuideRes = "SetGuideRes";

            /// <summary>
            /// 买胶片
            /// </summary>
            public static string BuyReelRes = "BuyReelRes";

            /// <summary>
            /// 修改进度
            /// </summary>
            public static string ProgressChangeRes = "ProgressChangeRes";

            /// <summary>
            /// 击杀boss
            /// </summary>
            public static string DefeatBoss = "DefeatBossRes";

            /// <summary>
            /// Most of these mirror a request of the same stem; GundamBattleRes and AddGundamRes
            /// have no request field.
            /// </summary>
            public static string GetServerTimeRes = "GetServerTimeRes";
            public static string UseItemRes = "UseItemRes";
            public static string FetchVipGiftRes = "FetchVipGiftRes";
            public static string GetVipInfoRes = "GetVipInfoRes";
            public static string GundamBattleRes = "GundamBattleRes";
            public static string AddGundamRes = "AddGundamRes";
            public static string SetGundamHeroRes = "SetGundamHeroRes";

            /// <summary>
            /// 剧情完成奖励
            /// </summary>
            public static string StoryInfoChangeRes = "StoryInfoChangeRes";

            /// <summary>
            /// FetchStoryAwardRes matches FetchStoryAwardReq, while StoryInfoChangeRes above has no
            /// request.
            /// </summary>
            public static string FetchStoryAwardRes = "FetchStoryAwardRes";

            /// 竞技场
            public static string RefreshArenaInfoRes = "RefreshArenaInfoRes";

            /// <summary>
            /// RefreshArenaInfoRes, ArenaBattleRes and GetArenaRankRes mirror the three arena
            /// requests.
            /// </summary>
            public static string ArenaBattleRes = "ArenaBattleRes";

            public static string GetArenaRankRes = "GetArenaRankRes";

            /// <summary>
            /// UpdateReplayRes has no request field, while ReplayRes below matches ReplayReq.
            /// </summary>
            public static string UpdateReplayRes = "UpdateReplayRes";

            public static string ReplayRes = "ReplayRes";

            /// <summary>
            /// Replies for the expedition requests, matched by stem.
            /// </summary>
            public static string GetExpeditionRes = "GetExpeditionRes";
            public static string ResetExpeditionRes = "ResetExpeditionRes";

            public static string ExpeditionBattleRes = "ExpeditionBattleRes";

            public static string GetExpeditionAwardRes = "GetExpeditionAwardRes";

            public static string ExploreRes = "ExploreRes";

            public static string ExpeditionShopBuyRes = "ExpeditionShopBuyRes";
            public static string ArenaShopBuyRes = "ArenaShopBuyRes";

            /// <summary>
            /// AddExpRes, EquipChangeRes, ChangeEnergyRes and FirstLootAwardRes have no request
            /// field of the same stem.
            /// </summary>
            public static string AddExpRes = "AddExpRes";

            public static string EquipChangeRes = "EquipChangeRes";

            public static string GundamEquipRes = "GundamEquipRes";

            public static string EquipLevelUpgradeRes = "EquipLevelUpgradeRes";

            public static string RefreshEquipRes = "RefreshEquipRes";

            public static string ChangeEnergyRes = "ChangeEnergyRes";

            public static string TeachingEndRes = "TeachingEndRes";
            public static string FirstLootAwardRes = "FirstLootAwardRes";

            /// <summary>
            /// The ConnectResoult and BreakConnect names that QNetMng queues for itself are
            /// literals in that class and are not listed here.
            /// </summary>
            public static string AppChargeRes = "AppChargeRes";

            public static string BuyApRes = "BuyApRes";
        }
        #endregion
    }
}
