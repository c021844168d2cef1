/*
 * Loads UI sprites for cards, items, weapons, heroes, quality backgrounds, buttons and buffs
 * through QLoad.LoadSprite. Each sprite name is built from an id, an enum member name or an index,
 * and the bundle is chosen by eABType. The class is static and holds no state, so the methods can
 * be called in any order. NPC card ids are folded onto a small shared set of artwork ids before
 * loading. Where a method checks the loaded result for null, it retries with a fixed fallback
 * name.
 */
using System.Collections.Generic;
using UnityEngine;
namespace JiangHu
{
    public static class SpriteGetTool
    {

        /// <summary>
        /// Returns the card face in slot 0 and the card back in slot 1. Ids strictly between
        /// AICardMinId and AICardMaxId are remapped first, so every NPC card in one band of ten ids
        /// shares the same art.
        /// </summary>
        public static Sprite[] GetCardInfo(int _Id, int _Type = -1)
        {
            Sprite[] vSprRe = new Sprite[2];

            ///NPC卡牌方案
            if (TplCard.AICardMinId < _Id && _Id < TplCard.AICardMaxId)
            {
                int minId = 0;
                int maxId = 0;
                int stepNum = 10;
                int levelStep = 0;

                // Scans six bands of ten ids above AICardMinId. If AICardMinId were 5000, id 5023
                // lies in band 2 (5020 < id < 5030) and becomes 5003. Ids on a band boundary, or
                // past the sixth band, match no band and keep levelStep 0.
                for (int i = 0; i < 6; i++)
                {
                    minId = TplCard.AICardMinId + stepNum * i;
                    maxId = TplCard.AICardMinId + stepNum * (i + 1);
                    if (minId < _Id && _Id < maxId)
                    {
                        levelStep = i;
                        break;
                    }
                }

                // Band i maps to AICardMinId + i + 1, so band 0 maps to AICardMinId + 1.
                _Id = TplCard.AICardMinId + levelStep + 1;
            }

            vSprRe[0] = QLoad.LoadSprite(eABType.DreamAndGameCard, _Id.ToString());

            // XinFa cards all share the back named b1001. Other cards use "b" plus the id, after
            // any NPC remapping.
            if (_Type == (int)eCardType.XinFa)
            {
                vSprRe[1] = QLoad.LoadSprite(eABType.DreamAndGameCard, "b1001");
            }
            else
            {
                vSprRe[1] = QLoad.LoadSprite(eABType.DreamAndGameCard, "b" + _Id);
            }

            return vSprRe;
        }

        /// <summary>
        /// Fills slot 0 with the type string plus Frame1 and slot 1 with the type string plus
        /// Frame2. Slot 2 is not assigned.
        /// </summary>
        public static Sprite[] GetCardBgInfo(eCardType _Type, eCardSubType _SubType, eCardFaction _Fac)
        {
            string vTypeStr = getCardTypeStr(_Type, _SubType, _Fac);

            Sprite[] vSprarr = new Sprite[3];

            vSprarr[0] = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, vTypeStr + "Frame1");
            vSprarr[1] = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, vTypeStr + "Frame2");

            return vSprarr;
        }

        /// <summary>
        /// NeiGong cards are named by their sub-type. Every other card is named by its faction, and
        /// ZhongLi falls through to the same default name.
        /// </summary>
        static string getCardTypeStr(eCardType _Type, eCardSubType _SubType, eCardFaction _Fac)
        {
            string vSpriteName = eCardFaction.ZhongLi.ToString();

            if (_Type == eCardType.NeiGong)
            {
                vSpriteName = _SubType.ToString();
            }
            else if (_Fac != eCardFaction.ZhongLi)
            {
                vSpriteName = _Fac.ToString();
            }

            return vSpriteName;
        }


        /// <summary>
        /// The int argument is used directly as the icon name, written as its decimal string.
        /// </summary>
        public static Sprite GetItemSpr(int _IconName)
        {
            Sprite vSprRe = QLoad.LoadSprite(eABType.DreamAndGameSpriteItem, _IconName.ToString());

            return vSprRe;
        }


        public static Sprite GetWeaponSpr(int _WeaponId)
        {
            Sprite vSprRe = QLoad.LoadSprite(eABType.DreamAndGameSpriteWeapon, _WeaponId.ToString());

            return vSprRe;
        }

        /// <summary>
        /// Both overloads use the quality enum member's name as the sprite name in the same bundle.
        /// </summary>
        public static Sprite GetStarBgSprGouYu(eThreeQuationType _Qua)
        {
            return QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, _Qua.ToString());
        }

        public static Sprite GetStarBgSprGouYu(eFiveQuationType _Qua)
        {
            return QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, _Qua.ToString());
        }


    
        /// <summary>
        /// Only qualities 3, 4 and 5 have their own sprite. Any other value, such as 0 or 6, gets
        /// the quality-3 sprite.
        /// </summary>
        public static Sprite GetStarMaskBgSpr(int _Qua)
        {
            string vSpriteName = string.Empty;

            switch (_Qua)
            {
                case 3:
                    vSpriteName = "herosuipian3";
                    break;
                case 4:
                    vSpriteName = "herosuipian4";
                    break;
                case 5:
                    vSpriteName = "herosuipian5";
                    break;
                default:
                    vSpriteName = "herosuipian3";
                    break;
            }

            Sprite vSprRe = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, vSpriteName);
            return vSprRe;
        }

        public static Sprite GetHeroSelectBgSpr(int _Index)
        {
            return QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, "heroSelectBg" + _Index);
        }

        public static Sprite GetFiveQuaBgSpr(int _Index)
        {
            // For example, index 4 asks for itemBg4. If that load returns null, itemBg1 is loaded
            // instead.
            Sprite vSprRe = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "itemBg" + _Index);

            if (vSprRe == null)
            {
                vSprRe = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "itemBg1");
            }

            return vSprRe;
        }

        public static Sprite GetAchieveRightBtnStateSpr(int _Index)
        {
            // Index 0 gives the normal button sprite. Every other value, including negatives,
            // gives the pressed sprite.
            if (_Index == 0)
            {
                return QLoad.LoadSprite(eABType.GameSprite, "achieveBtnNormal");
            }
            else
            {
                return QLoad.LoadSprite(eABType.GameSprite, "achieveBtnPress");
            }

        }


        /// <summary>
        /// Fang delegates to GetHeroFangIcon. BuOu falls back to the sprite named other when the id
        /// sprite loads as null. Yuan has no fallback, and any unlisted type returns null.
        /// </summary>
        public static Sprite GetHeroIcon(int _Id, eHeroIconType _Type)
        {
            Sprite vSprRe = null;

            switch (_Type)
            {
                case eHeroIconType.Fang:
                    vSprRe = GetHeroFangIcon(_Id);
                    break;
                case eHeroIconType.Yuan:
                    vSprRe = QLoad.LoadSprite(eABType.DreamAndGameSpriteHeroYuan, _Id.ToString());
                    break;
                case eHeroIconType.BuOu:
                    vSprRe = QLoad.LoadSprite(eABType.DreamAndGameSpriteHeroBuOu, _Id.ToString());
                    if (vSprRe == null)
                    {
                        vSprRe = QLoad.LoadSprite(eABType.DreamAndGameSpriteHeroBuOu, "other");
                    }
                    break;
                default:
                    break;
            }

            return vSprRe;
        }


        public static Sprite GetHeroFangIcon(int _Id)
        {
            Sprite vSprRe = QLoad.LoadSprite(eABType.DreamAndGameSpriteHeroFang, _Id.ToString());
            return vSprRe;
        }

        /// <summary>
        /// Maps every sprite in the Fang bundle by its name parsed as an int. int.Parse throws if a
        /// sprite name is not an integer, and Add throws if two sprites parse to the same id.
        /// </summary>
        public static Dictionary<int, Sprite> GetHeroFangIcons()
        {
            Dictionary<int, Sprite> vDicRe = new Dictionary<int, Sprite>();
            List<Sprite> vSprList = QLoad.LoadSprites(eABType.DreamAndGameSpriteHeroFang);

            for (int i = 0; i < vSprList.Count; i++)
            {
                Sprite vItemSpr = vSprList[i];
                vDicRe.Add(int.Parse(vItemSpr.name), vItemSpr);
            }
            return vDicRe;
        }

        public static Sprite GetBuffIcon(Buff _Buff)
        {
            // The sprite name is "buff" followed by the buff's icon string, loaded from the
            // DreamSprite bundle.
            string vIconName = _Buff.GetIconStr();
            vIconName = "buff" + vIconName;
            return QLoad.LoadSprite(eABType.DreamSprite, vIconName);
        }
    }
}
