/*
 * Holds an equipment item's suit id, slot position, level and four stats on top of JsonItemModel,
 * built either by copying another model or through chained setters that each return the same
 * instance. Levels are gained one at a time in UpgradeLevel, which reads a per-position table
 * through GetEquipProp, so calling SetPropsTpl after SetStarLevel leaves the gained stats based on
 * the earlier pos. Display text is built from the stats, with ap shown as 怒气 or as tripled 真气
 * depending on a flag read from DreamPlayerMng.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace JiangHu
{
    public class EquipModel : JsonItemModel
    {
        public int suit;
        public eEquipPos pos;
        public int level;
        public int hp;
        public int atk;
        public int ap;
        public int def;

        public EquipModel() : base() { }

        public EquipModel(TplItem _Item)
            : base(_Item.id, 1)
        {
        }
        
        /// <summary>
        /// 从引用创建 
        /// </summary>
        public EquipModel(EquipModel _Model)
            :base(_Model)
        {
            this.hp = _Model.hp;
            this.atk = _Model.atk;
            this.ap = _Model.ap;
            this.def = _Model.def;
            this.level = _Model.level;
            this.pos = _Model.pos;
            this.suit = _Model.suit;
        }

        /// <summary>
        /// 通过
        /// </summary>
        public EquipModel SetInfo(CacheMapEquip _Equip)
        {
            // Overwrites only the four stats, each cast to int; level, pos and suit are left as
            // they were.
            this.hp = (int)_Equip.hp;
            this.atk = (int)_Equip.atk;
            this.ap = (int)_Equip.ap;
            this.def = (int)_Equip.def;

            return this;
        }

        public EquipModel SetStarLevel(int _Level)
        {
            // Adds levels rather than setting them: a model at level 2 given 3 ends at level 5
            // after three separate random rolls, and zero or a negative count changes nothing.
            for (int i = 0; i < _Level; ++i)
            {
                UpgradeLevel();
            }

            return this;
        }

        public EquipModel SetPropsTpl(eEquipPos _Pos)
        {
            this.pos = _Pos;

            return this;
        }

        public EquipModel SetSuitTpl(TplSuit _Suit)
        {
            this.suit = _Suit.id;

            return this;
        }

        /// <summary>
        /// 升级等级
        /// </summary>
        public void UpgradeLevel()
        {
            this.level++;

            var prop = GetEquipProp();

            // One roll raises at most one stat, tested against atk, then ap, then def in that
            // order; with atk 0.3, ap 0.6, def 0.9, a roll of 0.5 fails the first test and raises
            // ap, and a roll of 0.95 raises none.
            var randValue = UnityEngine.Random.Range(0f, 1f);
            if (randValue < prop.atk)
            {
                this.atk++;
            }
            else if (randValue < prop.ap)
            {
                this.ap++;
            }
            else if (randValue < prop.def)
            {
                this.def++;
            }
            
            var hpadd = prop.hp;
            // Range(0, 100) yields 0 to 99, half of them even, so hp grows by prop.hp or prop.hp
            // plus one with equal odds; prop.hp 5 gives 5 or 6.
            if (UnityEngine.Random.Range(0, 100) % 2 == 0)
            {
                hpadd++;
            }
            this.hp += hpadd;
        }

        /// <summary>
        /// 获得显示字符串
        /// </summary>
        public override string GetDesc()
        {
            // 物件本身的描述
            string rtnStr = base.GetDesc();
            
            // 攻击
            if (0 < this.atk)
            {
                rtnStr = rtnStr + "攻击力: +" + this.atk + "\r\n";
            }
            if (0 < this.hp)
            {
                rtnStr = rtnStr + "气血: +" + this.hp + "\r\n";
            }
            if (0 < this.def)
            {
                rtnStr = rtnStr + "防御: +" + this.def + "\r\n";
            }
            
            rtnStr = rtnStr + GetLanDesc() + "\r\n";
            
            return rtnStr;
        }

        public override string GetGoodNum()
        {
            // The count label shows the name here, so GoodUICtr.ShowInfo fails to parse it as a
            // number and picks its non-numeric font.
            return GetGoodName();
        }

        // 获得套装描述
        public string GetSuitDesc()
        {
            var tpl = GetSuit();
            if (tpl == null)
            {
                return string.Empty;
            }
            return tpl.effect;
        }

        // 获得套装名称
        public string GetSuitName()
        {
            string rtnStr = string.Empty;
            var tpl = GetSuit();
            if (tpl != null)
            {
                rtnStr = tpl.name;
            }
            return rtnStr;
        }

        public eEquipPos GetPosType()
        {
            return this.pos;
        }

        public int GetLevel()
        {
            return this.level;
        }

        private TplEquipProp GetEquipProp()
        {
            // UpgradeLevel and GetPrice use the result without a null check, so a TplEquipProp
            // must exist for the current pos.
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.EquipProp, (int)this.pos) as TplEquipProp;
        }

        public TplSuit GetSuit()
        {
            return TplSuit.GetTpl(this.suit);
        }

        /// <summary>
        /// 获得出售价格
        /// </summary>
        public int GetPrice()
        {
            // Price scales with level: level 3 with a table price of 10 sells for 30, and level 0
            // for nothing.
            return this.level * GetEquipProp().price;
        }

        public int GetMp()
        {
            // GetMp and GetAp branch on opposite results of the same flag, so ap counts as either
            // tripled mp or plain ap.
            if (Singleton<DreamPlayerMng>.Instance.GetIsMpFaction())
            {
                return this.ap * 3;
            }
            return 0;
        }

        public int GetAp()
        {
            if (!Singleton<DreamPlayerMng>.Instance.GetIsMpFaction())
            {
                return this.ap;
            }
            return 0;
        }

        public string GetLanDesc()
        {
            string rtnStr = string.Empty;

            if (0 < GetAp())
            {
                rtnStr = "怒气: +" + GetAp();
            }

            if (0 < GetMp())
            {
                rtnStr = "真气: +" + GetMp();
            }

            return rtnStr;
        }
    }
}
