/*
 * Loads every template table the game uses and serves rows from them by table type and id.
 * StartLoading registers one TplListCtr per eTplType, each given the asset name built by
 * GetTplPath, and keeps the progress and finish callbacks. LoadInfo queues text-asset requests,
 * and the IeAnim coroutine drains them one per frame, handing each asset's text to its callback,
 * reporting progress against the number of registered tables, and finally calling the finish
 * callback and marking loading done. GetTplList, GetTplDatas and GetTplData need StartLoading to
 * have run first.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using Newtonsoft.Json;
namespace JiangHu
{
    public class TplTool : MonoSingleton<TplTool>
    {
        /// <summary>
        /// One list per table type; created by StartLoading, so until then the lookup methods below
        /// work on a null field.
        /// </summary>
        private Dictionary<eTplType, ITplList> dicAllInfo;
        private Action delFinsh;
        private Action<float> delProgress;
        /// <summary>
        /// Number of tables registered by LoadTpl; it is the denominator of the progress fraction
        /// in IeAnim.
        /// </summary>
        private int maxLength;
        /// <summary>
        /// Set only when IeAnim finishes draining its queue and cleared by ClearInfo; while true,
        /// StartLoading skips loading and reports completion at once.
        /// </summary>
        private bool loadFinsh;
        public void StartLoading(Action<float> _DelProgress, Action _LoadFinsh)
        {
            delFinsh = _LoadFinsh;
            delProgress = _DelProgress;
            // On a repeat call after loading has finished, only the finish callback runs; the
            // progress callback is stored but not invoked.
            if (!loadFinsh)
            {
                dicAllInfo = new Dictionary<eTplType, ITplList>();
                // The order of these calls is the order tables are registered. Several keys, such
                // as Tutorial and Tutorial_Weapon, reuse TplTutorial; each is a separate entry
                // with its own asset name. On a first run there are 57 calls, so maxLength grows
                // by 57.
                LoadTpl<TplMapEvent>(eTplType.MapEvent);
                LoadTpl<TplHero>(eTplType.HeroInfo);
                LoadTpl<TplCard>(eTplType.CardInfo);
                LoadTpl<TplGeneralCard>(eTplType.GeneralCard);
                LoadTpl<TplCardSummon>(eTplType.SummonCard);
                LoadTpl<TplCardFormation>(eTplType.FormationCard);
                LoadTpl<TplCardCounter>(eTplType.CounterCard);
                LoadTpl<TplNpc>(eTplType.Npc);
                LoadTpl<TplNpcDeck>(eTplType.NpcDeck);
                LoadTpl<TplNpcProps>(eTplType.NpcProps);
                LoadTpl<TplDrop>(eTplType.Drop);
                LoadTpl<TplFloor>(eTplType.Floor);
                LoadTpl<TplDreamland>(eTplType.Dreamland);
                LoadTpl<TplBuff>(eTplType.Buff);
                LoadTpl<TplSuit>(eTplType.Suit);
                LoadTpl<TplItem>(eTplType.Item);
                LoadTpl<TplEquipProp>(eTplType.EquipProp);
                LoadTpl<TplSkill>(eTplType.Skill);
                LoadTpl<TplWeapon>(eTplType.Weapon);
                LoadTpl<TplTalent>(eTplType.Talent);
                LoadTpl<TplStory>(eTplType.Stroy);
                LoadTpl<TplAchievement>(eTplType.Achieve);
                LoadTpl<TplAchievementAwards>(eTplType.AchieveAward);
                LoadTpl<TplTopup>(eTplType.Topup);
                LoadTpl<TplVip>(eTplType.Vip);
                LoadTpl<TplVipExp>(eTplType.VipExp);
                LoadTpl<TplFormula>(eTplType.Formula);
                LoadTpl<TplUpgradeStar>(eTplType.UpgradeStar);
                LoadTpl<TplMeridianConsume>(eTplType.MeridianConsume);
                LoadTpl<TplMeridianProps>(eTplType.MeridianProps);
                LoadTpl<TplTask>(eTplType.Task);
                LoadTpl<TplDreamlandEvent>(eTplType.DreamlandEvent);
                LoadTpl<TplDreamlandReward>(eTplType.DreamlandReward);
                LoadTpl<TplMapAffix>(eTplType.MapAffix);
                LoadTpl<TplExp>(eTplType.Exp);
                LoadTpl<TplTutorial>(eTplType.Tutorial);
                LoadTpl<TplTutorial>(eTplType.Tutorial_Weapon);
                LoadTpl<TplDialog>(eTplType.Dialog);
                LoadTpl<TplOriginDeck>(eTplType.OriginDeck);
                LoadTpl<TplTutorial>(eTplType.Tutorial_HuaShan);
                LoadTpl<TplTutorial>(eTplType.Tutorial_Damo);
                LoadTpl<TplTutorial>(eTplType.Tutorial_GuMu);
                LoadTpl<TplTutorial>(eTplType.Tutorial_ZhuLin);
                LoadTpl<TplTutorial>(eTplType.Tutorial_BingHuoDao);
                LoadTpl<TplTutorial>(eTplType.Tutorial_ShiBei1);
                LoadTpl<TplTutorial>(eTplType.Tutorial_ShiBei2);
                LoadTpl<TplTutorial>(eTplType.Tutorial_Shop);
                LoadTpl<TplTutorial>(eTplType.Tutorial_Task);
                LoadTpl<TplRobotProp>(eTplType.RobotProp);
                LoadTpl<TplRobotSkill>(eTplType.RobotSkill);
                LoadTpl<TplRobotEquip>(eTplType.RobotEquip);
                LoadTpl<TplRobotShop>(eTplType.RobotShop);
                LoadTpl<TplRobotExp>(eTplType.RobotExp);
                LoadTpl<TplRobotEquipUpgrade>(eTplType.RobotEquipUpgrade);
                LoadTpl<TplTutorialEvent>(eTplType.Tutorial_Event);
                LoadTpl<TplTutorial>(eTplType.Tutorial_Mai);
                LoadTpl<TplTutorial>(eTplType.Tutorial_HeroUpgrade);
            }
            else
            {
                // Called directly, not through IeAnim, so completion is reported synchronously
                // within StartLoading.
                _LoadFinsh();
            }
        }
        /// <summary>
        /// Empties the tables and clears loadFinsh so the next StartLoading reloads everything; the
        /// null check covers a call made before any StartLoading.
        /// </summary>
        public void ClearInfo()
        {
            if (dicAllInfo != null) {
                dicAllInfo.Clear();
            }
            loadFinsh = false;
        }
        private void LoadTpl<T>(eTplType _Type) where T : TplData
        {
            // A type already registered is logged and skipped before maxLength++, so duplicates do
            // not inflate the progress denominator.
            if (dicAllInfo.ContainsKey(_Type))
            {
                Debug.LogError("已经加载过: " + _Type.ToString() + "的tpl数据了");
                return;
            }
            maxLength++;
            string path = GetTplPath(_Type);
            TplListCtr<T> tpl = new TplListCtr<T>();
            // The list is added to the dictionary only after LoadData returns, so an exception
            // there leaves the type unregistered.
            tpl.LoadData(path, _Type);
            dicAllInfo.Add(_Type, tpl);
        }
        /// <summary>
        /// Throws an Exception naming the type when it was never registered; it does not return
        /// null.
        /// </summary>
        public ITplList GetTplList(eTplType _Type)
        {
            if (dicAllInfo.ContainsKey(_Type))
            {
                return dicAllInfo[_Type];
            }
            throw new Exception("没有加载过: " + _Type.ToString() + " 类型的tpl数据");
        }

        /// <summary>
        /// Same registration rule as GetTplList, but returns the table's row list from GetDatas.
        /// </summary>
        public List<TplData> GetTplDatas(eTplType _Type)
        {
            if (dicAllInfo.ContainsKey(_Type))
            {
                return dicAllInfo[_Type].GetDatas();
            }
            throw new Exception("没有加载过: " + _Type.ToString() + " 类型的tpl数据");
        }

        /// <summary>
        /// Combines the type lookup with the table's own id lookup; a missing type throws here,
        /// while a missing id is left to GetData.
        /// </summary>
        public TplData GetTplData(eTplType _Type, int _Id)
        {
            return GetTplList(_Type).GetData(_Id);
        }
        /// <summary>
        /// Builds the asset name as the prefix tpl_ plus a fixed suffix per type, e.g. RobotEquip
        /// gives tpl_robot_equip. Suffixes are literal asset names, not derived from enum names:
        /// Stroy gives tpl_story and Tutorial_GuMu gives tpl_tutorial_shandong. None, or any value
        /// without a case, returns the bare prefix tpl_.
        /// </summary>
        public static string GetTplPath(eTplType _Type)
        {
            string result = "tpl_";
            switch (_Type)
            {
                case eTplType.None:
                    break;
                case eTplType.MapEvent:
                    result += "event";
                    break;
                case eTplType.HeroInfo:
                    result += "hero";
                    break;
                case eTplType.CardInfo:
                    result += "card";
                    break;
                case eTplType.GeneralCard:
                    result += "card_general";
                    break;
                case eTplType.SummonCard:
                    result += "card_summon";
                    break;
                case eTplType.FormationCard:
                    result += "card_formation";
                    break;
                case eTplType.CounterCard:
                    result += "card_counter";
                    break;
                case eTplType.Npc:
                    result += "npc";
                    break;
                case eTplType.NpcDeck:
                    result += "npc_deck";
                    break;
                case eTplType.NpcProps:
                    result += "npc_props";
                    break;
                case eTplType.Drop:
                    result += "drop";
                    break;
                case eTplType.Floor:
                    result += "floor";
                    break;
                case eTplType.Dreamland:
                    result += "dreamland";
                    break;
                case eTplType.Buff:
                    result += "buff";
                    break;
                case eTplType.Suit:
                    result += "suit";
                    break;
                case eTplType.Item:
                    result += "item";
                    break;
                case eTplType.EquipProp:
                    result += "equip_props";
                    break;
                case eTplType.Skill:
                    result += "skill";
                    break;
                case eTplType.Weapon:
                    result += "weapon";
                    break;
                case eTplType.Talent:
                    result += "talent";
                    break;
                case eTplType.Stroy:
                    result += "story";
                    break;
                case eTplType.Achieve:
                    result += "achievement";
                    break;
                case eTplType.AchieveAward:
                    result += "achievement_awards";
                    break;
                case eTplType.Topup:
                    result += "topup";
                    break;
                case eTplType.VipExp:
                    result += "vip_exp";
                    break;
                case eTplType.Vip:
                    result += "vip";
                    break;
                case eTplType.Formula:
                    result += "formula";
                    break;
                case eTplType.UpgradeStar:
                    result += "upgrade_star";
                    break;
                case eTplType.MeridianConsume:
                    result += "meridian_consume";
                    break;
                case eTplType.MeridianProps:
                    result += "meridian_props";
                    break;
                case eTplType.Task:
                    result += "task";
                    break;
                case eTplType.DreamlandEvent:
                    result += "dreamland_event";
                    break;
                case eTplType.DreamlandReward:
                    result += "dreamland_reward";
                    break;
                case eTplType.MapAffix:
                    result += "map_affix";
                    break;
                case eTplType.Exp:
                    result += "exp";
                    break;
                case eTplType.Tutorial:
                    result += "tutorial";
                    break;
                case eTplType.Dialog:
                    result += "dialog";
                    break;
                case eTplType.OriginDeck:
                    result += "origin_deck";
                    break;
                case eTplType.Tutorial_Weapon:
                    result += "tutorial_weapon";
                    break;
                case eTplType.Tutorial_HuaShan:
                    result += "tutorial_huashan";
                    break;
                case eTplType.Tutorial_Damo:
                    result += "tutorial_damo";
                    break;
                case eTplType.Tutorial_GuMu:
                    result += "tutorial_shandong";
                    break;
                case eTplType.Tutorial_BingHuoDao:
                    result += "tutorial_binghuodao";
                    break;
                case eTplType.Tutorial_ZhuLin:
                    result += "tutorial_zhulin";
                    break;
                case eTplType.Tutorial_ShiBei1:
                    result += "tutorial_shibei1";
                    break;
                case eTplType.Tutorial_ShiBei2:
                    result += "tutorial_shibei2";
                    break;
                case eTplType.Tutorial_Shop:
                    result += "tutorial_shop";
                    break;
                case eTplType.Tutorial_Task:
                    result += "tutorial_task";
                    break;
                case eTplType.RobotProp:
                    result += "robot_prop";
                    break;
                case eTplType.RobotSkill:
                    result += "robot_skill";
                    break;
                case eTplType.RobotEquip:
                    result += "robot_equip";
                    break;
                case eTplType.RobotShop:
                    result += "robot_shop";
                    break;
                case eTplType.RobotExp:
                    result += "robot_exp";
                    break;
                case eTplType.RobotEquipUpgrade:
                    result += "robot_equip_upgrade";
                    break;
                case eTplType.Tutorial_Event:
                    result += "tutorial_event";
                    break;
                case eTplType.Tutorial_HeroUpgrade:
                    result += "tutorial_heroupgrade";
                    break;
                case eTplType.Tutorial_Mai:
                    result += "tutorial_mai";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Paired queues: the n-th path is always handled with the n-th callback, because both are
        /// enqueued together in LoadInfo and dequeued together in IeAnim.
        /// </summary>
        Queue<string> quePath;
        Queue<Action<string>> queSus;
        /// <summary>
        /// Queues a text-asset load and starts the draining coroutine only if none is running; a
        /// request added during a run is picked up by the same loop, since it re-checks the queue
        /// count each pass.
        /// </summary>
        public void LoadInfo(string _Path, Action<string> _DelSus)
        {
            if (quePath == null)
            {
                quePath = new Queue<string>();
                queSus = new Queue<Action<string>>();
            }
            quePath.Enqueue(_Path);
            queSus.Enqueue(_DelSus);
            if (!isLoading)
            {
                isLoading = true;
                StartCoroutine(IeAnim());
            }
        }
        /// <summary>
        /// True while an IeAnim run is active; keeps LoadInfo from starting a second coroutine over
        /// the same queues.
        /// </summary>
        bool isLoading;
        /// <summary>
        /// Processes one queued request per pass and waits a frame after each load, spreading the
        /// work across frames.
        /// </summary>
        IEnumerator IeAnim()
        {
            int i = 0;
            while (0 < quePath.Count)
            {
                string path = quePath.Dequeue();
                Action<string> act = queSus.Dequeue();
                TextAsset ta = QLoad.LoadTex(eABType.UnlessLoginTpl, path);
                // The progress division below runs only after this yield; when the coroutine
                // starts inside StartLoading, every LoadTpl increment from that call is already in
                // maxLength.
                yield return 0;
                if (ta != null)
                {
                    act(ta.text);
                }
                else
                {
                    // When LoadTex returns null the path is logged and its callback skipped, but i
                    // still advances below, so progress still reaches its end value.
                    Debug.Log("加载:" + path + "错误");
                }
                ++i;
                if (delProgress != null)
                {
                    // 1.0f forces float division; integer division would report 0 until the last
                    // item. Example: 19 of 57 done gives about 0.333.
                    delProgress(1.0f * i / maxLength);
                }
            }
            // Cleared before the callbacks, so a LoadInfo call made from inside delFinsh starts a
            // new coroutine.
            isLoading = false;
            // Invoked without a null check, so StartLoading must have stored a finish callback
            // before the queue drains. loadFinsh is set only after this returns, so during the
            // callback StartLoading still treats the tables as not loaded.
            delFinsh();
            loadFinsh = true;
        }
    }
}
