/*
 * Plain data holders for a hero's cached map state. A hero entry keeps its equipment list, one
 * card snapshot, the chosen weapon and two cooldown counters. The card snapshot takes its values
 * from a CardModel at construction.
 */
using UnityEngine;
using System.Collections.Generic;

namespace JiangHu
{
    public class CacheMapHeroInfo
    {
        public int id;
        // 武器列表
        public List<CacheMapEquip> listEquip { get; set; }
        // 卡片信息
        public CacheMapCard card { get; set; }
        // 选择的武器
        public int weapinId { get; set; }
        // 武器的cd
        public int weaponCd { get; set; }
        // 技能cd
        public int skillCd { get; set; }

        /// <summary>
        /// Leaves listEquip and card null, so callers must assign them before use.
        /// </summary>
        public CacheMapHeroInfo()
        {

        }
    }

    public class CacheMapCard
    {
        public int id { get; set; }
        public int star { get; set; }
        // 卡片有了某个等级
        public bool haveLevel { get; set; }
        public List<eCardSpecialPower> addEffects { get; set; }

        public CacheMapCard() { }
        /// <summary>
        /// _Card must be non-null because each of its getters is called here; addEffects holds
        /// whatever list GetSpecialPower returns.
        /// </summary>
        public CacheMapCard(CardModel _Card)
        {
            id = _Card.GetTid();
            star = _Card.GetStar();
            haveLevel = _Card.GetHaveLevel();
            addEffects = _Card.GetSpecialPower();
        }
    }
}
