/*
 * Maps sound effect and music clips to integer indices. SoundName lists the clip names in a fixed
 * order, and QAudioName holds the index of each one. QAudioSingleton loads every name in SoundName
 * as a sound asset and caches it under that name. Its index-based play methods look names up by
 * position, so QAudioName values and list order must stay aligned.
 */
using System.Collections.Generic;

namespace JiangHu
{
    public class QAudioPath
    {
        /// <summary>
        /// Position is the index: QAudioName.dream_addhp is 27 and SoundName[27] is "dream_addhp".
        /// Inserting or removing an entry shifts every later index, so QAudioName must be
        /// renumbered to match. Each string is also the asset name passed to the loader and the
        /// dictionary key, so spellings such as "comomn" must match the assets.
        /// </summary>
        public static List<string> SoundName = new List<string>
        {
            "comomn_Click",//点击按钮
            "comomn_PanelOpen",//弹出界面
            "comomn_PanelClose",//关闭界面
            "game_heroUpdrade",//提升个人等级
            "dream_get_Good",//得到物品
            "dream_remove_Good",//消耗物品
            "dream_get_Gold",//得到铜钱
            "dream_remove_Gold",//消耗铜钱
            "dream_get_Food",//得到粮食
            "dream_remove_Food",//消耗粮食
            "dream_people_run",
            "dream_loser",
            "dream_win",
            "dream_add_buff",
            "dream_add_debuff",
            "dream_damage_daojian",
            "dream_damage_quanzang",
            "dream_damage_gunbang",
            "dream_damage_anqi",
            "dream_damage_zhenqi",
            "dream_damage_bing",
            "dream_damage_huo",
            "dream_damage_du",
            "game_bgSound",
            "dream_map_bgsound",
            "dream_battling_bgsound",
            "dream_btnskilleffect",
             "dream_addhp",
            "dream_addextrahp",
            "dream_addhandcard",
            "dream_people_move",
            "dream_yuan_atk",

            "game_drawCard",
            "game_getCardItem",//取得卡片
            "game_shibeiAnim",//使用时辈
            "common_getHero",//侠客获得
            "cardBorn",
        };
    }
    /// <summary>
    /// Indices into SoundName, numbered 0 to 36 for its 37 entries.
    /// </summary>
    public static class QAudioName
    {
        public static int comomn_Click = 0;//点击按钮
        public static int comomn_PanelOpen = 1;//弹出界面
        public static int comomn_PanelClose = 2;//关闭界面
        public static int game_heroUpdrade = 3;//提升个人等级
        public static int dream_get_Good = 4;//得到物品
        public static int dream_remove_Good = 5;//消耗物品
        public static int dream_get_Gold = 6;//得到铜钱
        public static int dream_remove_Gold = 7;//消耗铜钱
        public static int dream_get_Food = 8;//得到粮食
        public static int dream_remove_Food = 9;//消耗粮食
        public static int dream_people_run = 10;
        public static int dream_loser = 11;
        public static int dream_win = 12;
        public static int dream_add_buff = 13;
        public static int dream_add_debuff = 14;
        public static int dream_damage_daojian = 15;
        public static int dream_damage_quanzang = 16;
        public static int dream_damage_gunbang = 17;
        public static int dream_damage_anqi = 18;
        public static int dream_damage_zhenqi = 19;
        public static int dream_damage_bing = 20;
        public static int dream_damage_huo = 21;
        public static int dream_damage_du = 22;
        public static int game_bgSound = 23;//背景音乐
        public static int dream_map_bgsound = 24;//背景音乐
        public static int dream_battling_bgsound = 25;//背景音乐
        public static int dream_btnskilleffect = 26;
        public static int dream_addhp = 27;
        public static int dream_addextrahp = 28;
        public static int dream_addhandcard = 29;
        public static int dream_people_move = 30;
        public static int dream_yuan_atk = 31;
        public static int game_drawCard = 32;//中间牌从各容器里面飞出来
        public static int game_getCardItem = 33;
        public static int game_shibeiAnim = 34;//使用时辈
        /// <summary>
        /// Index 35 resolves to the SoundName entry "common_getHero"; playback goes by position,
        /// not by this field's name.
        /// </summary>
        public static int common_addhero = 35;//侠客获得
        public static int cardBorn = 36;//卡牌生产时
    }
}
