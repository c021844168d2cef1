/*
 * Models one hero by combining its template data (TplHero), its saved state (JsonHeroModel) and an
 * optional weapon. Init reads the saved Meridian bitmask and sums the bonuses of each opened point
 * into dicExtraInfo. The stat getters add those sums, a star-based growth and the weapon's values
 * to the template base. The skill level and the card star are also taken from dicExtraInfo. Init
 * must run before any getter, because the getters read tplModel and dicExtraInfo without null
 * checks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class GameHeroModel : IGoodUI
    {
        /// <summary>
        /// Null while the TplHero constructor runs Init, so meridian bonuses are empty for a hero
        /// built from a template alone.
        /// </summary>
        protected JsonHeroModel jsonModel;
        protected TplHero tplModel;
        protected JsonWeaponModel weaponModel;

        protected SkillModel skill;
        protected TplTalent talent;
        protected List<TplStory> listStory;
        private CardModel gameCard;
        /// <summary>
        /// Per-property sums of opened meridian bonuses; rebuilt only by Init, not when Meridian
        /// changes afterwards.
        /// </summary>
        private Dictionary<ePlayerProperty, int> dicExtraInfo;

        public GameHeroModel()
            : base()
        {
        }

        public GameHeroModel(TplHero _Hero)
            : base()
        {
            // Init runs before jsonModel is set, so GetMaiState sees null and no meridian bonus is
            // counted.
            this.Init(_Hero);
            this.jsonModel = new JsonHeroModel(_Hero);
        }

        public GameHeroModel(JsonHeroModel _Model)
            : base()
        {
            this.Init(_Model);
            // A weapon id of 0 means no weapon, so nothing is looked up.
            if (_Model.WeaponId != 0)
            {
                this.SetWeapon(_Model.WeaponId);
            }
        }

        public void Init(JsonHeroModel _Model)
        {
            this.jsonModel = _Model;
            TplHero hero = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, this.jsonModel.Tid) as TplHero;
            this.Init(hero);
        }

        public void Init(TplHero _Hero)
        {
            this.tplModel = _Hero;
            this.listStory = new List<TplStory>();
            // Must run before the SkillModel is built, because the skill level is read from the
            // extra info this fills.
            this.UpdateMeridianExtraInfo();
            this.skill = new SkillModel(this.tplModel.id, this.GetExtraInfo(ePlayerProperty.SkillLevel));
            this.talent = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Talent, this.GetTalentId()) as TplTalent;
        }

        public JsonWeaponModel GetGameWeaponModel()
        {
            return this.weaponModel;
        }

        public void SetWeapon(int _Id)
        {
            // Cleared first so an id the player manager cannot resolve leaves the hero without a
            // weapon, while the id is still saved.
            this.weaponModel = null;
            this.jsonModel.WeaponId = _Id;
            JsonWeaponModel jm = Singleton<GamePlayerMng>.Instance.GetWeapon(_Id);
            if (jm != null)
            {
                this.weaponModel = new WeaponModel(jm);
            }
        }

        public void CancleWeapon()
        {
            this.weaponModel = null;
            this.jsonModel.WeaponId = 0;
        }

        public TplHero GetTplHero()
        {
            return this.tplModel;
        }

        /// <summary>
        /// Meridian is a bitmask. Ren point i uses bit i, Du point i uses bit i+10, and the single
        /// Lase point uses bit 20; for example, Du point 3 tests bit 13. The result is false when
        /// there is no saved model.
        /// </summary>
        public bool GetMaiState(eHeroMaiType _Type, int _Index)
        {
            int p = 0;
            if (this.jsonModel != null)
            {
                int index = 0;
                switch (_Type)
                {
                    case eHeroMaiType.Ren:
                        index = _Index;
                        break;
                    case eHeroMaiType.Du:
                        index = _Index + 10;
                        break;
                    case eHeroMaiType.Lase:
                        index = 20;
                        break;
                }
                p = (1 << index) & this.jsonModel.Meridian;
            }
            return p == 0 ? false : true;
        }

        /// <summary>
        /// Lase can open only when point 9 of both Ren and Du is open. Any other point can open
        /// when the previous point is open and this one is not. Point 0 has no predecessor and
        /// returns true without checking its own state.
        /// </summary>
        public bool MaiCanOpen(eHeroMaiType _Type, int _Index)
        {
            if (_Type == eHeroMaiType.Lase)
            {
                bool ren1 = this.GetMaiState(eHeroMaiType.Ren, 9);
                bool du1 = this.GetMaiState(eHeroMaiType.Du, 9);
                return du1 && ren1;
            }
            else
            {
                bool state1 = this.GetMaiState(_Type, _Index);
                _Index--;
                if (_Index < 0) return true;
                bool state2 = this.GetMaiState(_Type, _Index);
                return state2 && !state1;
            }
        }

        public int[] GetMaiProp(eHeroMaiType _Type, int _Index)
        {
            return TplHero.GetMaiProp(this.GetId(), _Type, _Index);
        }

        public JsonHeroModel GetJosnModel()
        {
            return this.jsonModel;
        }

        //获取武将是否阵营
        public bool BelongToFaction(eHeroFaction _Type)
        {
            return this.tplModel.BelongtoFac(_Type);
        }

        public eHeroFaction GetFaction()
        {
            return this.GetTplHero().GetFaction();
        }

        public bool SameFaction(GameHeroModel _Model)
        {
            // Tests whether the other hero belongs to this hero's template faction, so the check
            // runs from the other hero's side.
            return _Model.BelongToFaction(this.tplModel.faction);
        }

        public int GetStar()
        {
            // Saved star wins; the template star is used only when no saved model exists.
            if (this.jsonModel != null)
            {
                return this.jsonModel.Star;
            }
            return this.tplModel.GetStar();
        }

        public eThreeQuationType GetQuality()
        {
            return this.tplModel.quality;
        }

        public string GetName()
        {
            return this.tplModel.GetName();
        }

        public string GetSource()
        {
            return this.tplModel.source;
        }

        public int GetId()
        {
            return this.tplModel.id;
        }

        public int GetTalentId()
        {
            return this.tplModel.talent;
        }

        /// <summary>
        /// Properties without a case here, such as SkillLevel or CardLevel, return 0.
        /// </summary>
        public int GetPlayerProperty(ePlayerProperty _Property)
        {
            switch (_Property)
            {
                case ePlayerProperty.Hp:
                    return this.GetHp();
                case ePlayerProperty.Mp:
                    return this.GetMp();
                case ePlayerProperty.Atk:
                    return this.GetAtk();
                case ePlayerProperty.Ap:
                    return this.GetAp();
                case ePlayerProperty.Food:
                    return this.GetFood();
                case ePlayerProperty.Gold:
                    return this.GetGold();
                case ePlayerProperty.Def:
                    return this.GetDef();
            }
            return 0;
        }

        public virtual int GetAtk()
        {
            // Each star above 1 adds 1 attack: template atk 10 at star 4 gives 13 before meridian
            // and weapon bonuses.
            int num = this.tplModel.atk + (this.GetStar() - 1);
            num += this.GetExtraInfo(ePlayerProperty.Atk);
            if (this.weaponModel != null)
            {
                num += this.weaponModel.GetAtk();
            }
            return num;
        }

        public virtual int GetDef()
        {
            int num = this.tplModel.def;
            num += this.GetExtraInfo(ePlayerProperty.Def);
            if (this.weaponModel != null)
            {
                num += this.weaponModel.GetDef();
            }
            return num;
        }

        public virtual int GetHp()
        {
            // Each star above 1 adds 15: template hp 100 at star 3 gives 130 before bonuses.
            int num = this.tplModel.hp + (this.GetStar() - 1) * 15;
            num += this.GetExtraInfo(ePlayerProperty.Hp);
            if (this.weaponModel != null)
            {
                num += this.weaponModel.GetHp();
            }
            return num;
        }

        public virtual int GetMp()
        {
            int num = this.tplModel.mp;
            num += this.GetExtraInfo(ePlayerProperty.Mp);
            // The weapon's GetLan value goes to Mp for QiZong heroes and to Ap for everyone else,
            // so it is never counted twice.
            bool is1 = this.BelongToFaction(eHeroFaction.QiZong);
            if (this.weaponModel != null && is1)
            {
                num += this.weaponModel.GetLan(true);
            }
            return num;
        }

        public virtual int GetAp()
        {
            int num = this.tplModel.ap;
            num += this.GetExtraInfo(ePlayerProperty.Ap);
            bool is1 = this.BelongToFaction(eHeroFaction.QiZong);
            if (this.weaponModel != null && !is1)
            {
                num += this.weaponModel.GetLan(false);
            }
            return num;
        }

        public virtual int GetGold()
        {
            int num = this.tplModel.gold;
            num += this.GetExtraInfo(ePlayerProperty.Gold);
            if (this.weaponModel != null)
            {
                num += this.weaponModel.GetGold();
            }
            return num;
        }

        public virtual int GetFood()
        {
            int num = this.tplModel.food;
            num += this.GetExtraInfo(ePlayerProperty.Food);
            if (this.weaponModel != null)
            {
                num += this.weaponModel.GetFood();
            }
            return num;
        }

        public void UpdateStar(int _Star)
        {
            this.jsonModel.Star = _Star;
        }

        public bool IsHaveWeapon(eWeaponType _Type)
        {
            // The weapon's id is compared with the weapon type's numeric value.
            return this.IsHaveWeapon() && this.weaponModel.GetId() == (int)_Type;
        }

        public bool IsHaveWeapon()
        {
            return !(this.weaponModel == null);
        }

        public SkillModel GetSkill()
        {
            // The level is refreshed from the meridian sums on each call, so callers always get
            // the current value.
            this.skill.SetLevel(this.GetExtraInfo(ePlayerProperty.SkillLevel));
            return this.skill;
        }

        public TplTalent GetTalent()
        {
            return this.talent;
        }

        public float GetTalentNum(bool _IsNum1)
        {
            return this.talent.GetNowNum(this.GetTalentLevel(), _IsNum1);
        }

        public int GetTalentLevel()
        {
            // The level is star + 1 - quality's numeric value: star 3 with quality value 2 gives
            // level 2.
            int state = this.GetStar();
            int star = (int)this.GetTplHero().quality;
            return (state + 1) - star;
        }

        public void SetStroy(TplStory _Story)
        {
            this.listStory.Add(_Story);
        }

        public void SetStroy(List<TplStory> _Story)
        {
            this.listStory.AddRange(_Story);
        }

        public List<TplStory> GetStroys()
        {
            return this.listStory;
        }

        public string GetDesc()
        {
            return this.GetTplHero().desc;
        }

        public string GetInfoDesc()
        {
            string str = string.Empty;
            // Each getter is called twice, and a line is added only for a positive value, each
            // ending in CRLF; an all-zero hero gives an empty string.
            if (0 < this.GetAtk())
            {
                str = str + "攻击力+" + this.GetAtk() + "\r\n";
            }
            if (0 < this.GetHp())
            {
                str = str + "气血+" + this.GetHp() + "\r\n";
            }
            if (0 < this.GetMp())
            {
                str = str + "真气+" + this.GetMp() + "\r\n";
            }
            if (0 < this.GetAp())
            {
                str = str + "怒气+" + this.GetAp() + "\r\n";
            }
            if (0 < this.GetGold())
            {
                str = str + "金币+" + this.GetGold() + "\r\n";
            }
            if (0 < this.GetDef())
            {
                str = str + "防御+" + this.GetDef() + "\r\n";
            }
            if (0 < this.GetFood())
            {
                str = str + "食物+" + this.GetFood() + "\r\n";
            }
            return str;
        }

        public int GetBgIndex()
        {
            return this.GetTplHero().GetBgIndex();
        }

        public Sprite GetHeroMaskBg()
        {
            return this.GetTplHero().GetHeroMaskBg();
        }

        public Sprite GetHeroIcon()
        {
            return this.GetTplHero().GetHeroIcon();
        }

        public Sprite GetHeroIcon(eHeroIconType _Type)
        {
            return this.tplModel.GetHeroIcon(_Type);
        }

        public virtual CardModel GetCard()
        {
            // The card is spawned once and cached; a failed spawn is retried on the next call.
            if (this.gameCard == null)
            {
                this.gameCard = Singleton<CardLoadMng>.Instance.SpawnCard(this.GetTplHero().card);
            }
            if (this.gameCard != null)
            {
                // Card star is 1 plus the CardLevel meridian sum, reapplied on every call.
                int currLevel = 1;
                currLevel += this.GetExtraInfo(ePlayerProperty.CardLevel);
                this.gameCard.SetStar(currLevel);
            }
            return this.gameCard;
        }

        public string GetGoodNum()
        {
            return this.GetTplHero().GetGoodNum();
        }

        public string GetGoodName()
        {
            return this.GetTplHero().GetGoodName();
        }

        private void UpdateMeridianExtraInfo()
        {
            // Reuses the dictionary when it already exists, so a repeated Init starts from zero
            // instead of adding bonuses twice.
            if (this.dicExtraInfo == null)
            {
                this.dicExtraInfo = new Dictionary<ePlayerProperty, int>();
            }
            else
            {
                this.dicExtraInfo.Clear();
            }
            // All three meridian types are summed into the same dictionary, so bonuses of one
            // property from different types add up.
            this.UpdateMeridianExtraInfo(eHeroMaiType.Ren);
            this.UpdateMeridianExtraInfo(eHeroMaiType.Du);
            this.UpdateMeridianExtraInfo(eHeroMaiType.Lase);
        }

        private void UpdateMeridianExtraInfo(eHeroMaiType _Type)
        {
            for (int a = 0; a < TplMeridianProps.MaxLength(_Type); a++)
            {
                // Walking stops at the first closed point, so only the opened run starting at
                // point 0 adds bonuses.
                bool isOpen = this.GetMaiState(_Type, a);
                if (isOpen)
                {
                    int[] ss = this.GetMaiProp(_Type, a);
                    // Each entry is [code, amount]. Codes 1 to 7 map to Hp, CardLevel, Gold, Food,
                    // SkillLevel, Atk and Def, and any other code is ignored.
                    if (ss != null && 1 < ss.Length)
                    {
                        int index1 = ss[1];
                        switch (ss[0])
                        {
                            case 1:
                                this.OpenExtraInfo(ePlayerProperty.Hp, index1);
                                break;
                            case 2:
                                this.OpenExtraInfo(ePlayerProperty.CardLevel, index1);
                                break;
                            case 3:
                                this.OpenExtraInfo(ePlayerProperty.Gold, index1);
                                break;
                            case 4:
                                this.OpenExtraInfo(ePlayerProperty.Food, index1);
                                break;
                            case 5:
                                this.OpenExtraInfo(ePlayerProperty.SkillLevel, index1);
                                break;
                            case 6:
                                this.OpenExtraInfo(ePlayerProperty.Atk, index1);
                                break;
                            case 7:
                                this.OpenExtraInfo(ePlayerProperty.Def, index1);
                                break;
                        }
                    }
                }
                else
                {
                    return;
                }
            }
        }

        private void OpenExtraInfo(ePlayerProperty _Type, int _Info)
        {
            if (!this.dicExtraInfo.ContainsKey(_Type))
            {
                this.dicExtraInfo.Add(_Type, 0);
            }
            // Repeated bonuses for one property accumulate: two Hp points of 20 and 30 give 50.
            this.dicExtraInfo[_Type] += _Info;
        }

        private int GetExtraInfo(ePlayerProperty _Type)
        {
            // Properties with no opened bonus count as 0, so the stat getters can add the result
            // unconditionally.
            if (this.dicExtraInfo.ContainsKey(_Type))
            {
                return this.dicExtraInfo[_Type];
            }
            return 0;
        }
    }

}
