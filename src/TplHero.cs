/*
 * Holds one hero's row of configuration data and serves it to UI code and battle code through
 * getters. Static helpers look up rows in other template tables through the TplTool singleton:
 * hero, meridian props, meridian consume and upgrade star. Static helpers also read player state
 * from GamePlayerMng to work out the cost of a star upgrade. GetTpl is the shared entry point that
 * OpenFaction, GetMeridianConsume and GetHeroUpgrade build on. Per-instance state is limited to
 * the two special-skill id lists and the story cache that GetStroys builds on its first call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace JiangHu
{
  public class TplHero : TplData, IGoodUI
  {
    public static int HeroItemAdd = 4000;
    public static int HeroAdd = 5000;
    /// <summary>
    /// Static and not readonly, so changing it at runtime moves the clamp in GetHeroUpgrade for
    /// every hero; it is separate from the per-instance maxStar.
    /// </summary>
    public static int MaxStar = 5;  //允许最大星级
    public static int secondHero = 30;   //可放置的副将数量
    public TplHero()
    {
      // Sets the same value as MaxStar, but as a literal, so changing MaxStar does not change this
      // default.
      maxStar = 5;
    }

    /// <summary>
    /// Copies only part of the row: char1, char2, desc, def, skillEffect, model, range, skillRange,
    /// the bullet fields, lastattack, story, attacked1/2 and robotSkill keep their defaults, and
    /// any new field must be added here by hand.
    /// </summary>
    public TplHero(TplHero _TplHero)
    {
      id = _TplHero.id;
      name = _TplHero.name;
      alias = _TplHero.alias;
      source = _TplHero.source;
      quality = _TplHero.quality;
      star = _TplHero.star;
      maxStar = _TplHero.maxStar;
      type = _TplHero.type;
      faction = _TplHero.faction;
      atk = _TplHero.atk;
      hp = _TplHero.hp;
      ap = _TplHero.ap;
      mp = _TplHero.mp;
      gold = _TplHero.gold;
      food = _TplHero.food;
      card = _TplHero.card;
      talent = _TplHero.talent;
      skill = _TplHero.skill;
      merConsume = _TplHero.merConsume;
      merProps = _TplHero.merProps;
    }

    public string name { get; set; }
    public string alias { get; set; }
    public string source { get; set; }
    public int char1 { get; set; }
    public int char2 { get; set; }
    public string desc { get; set; }
    public eThreeQuationType quality { get; set; }
    public int star { get; set; }
    public int maxStar { get; set; }
    public eHeroSubFaction type { get; set; }
    public eHeroFaction faction { get; set; }
    public int atk { get; set; }
    public int hp { get; set; }
    public int def { get; set; }
    public int ap { get; set; }
    public int mp { get; set; }
    public int gold { get; set; }
    public int food { get; set; }
    public int card { get; set; }
    public int talent { get; set; }
    public int skill { get; set; }
    public string skillEffect { get; set; }
    public int merConsume { get; set; }
    public int merProps { get; set; }
    public string model { get; set; }
    public int range { get; set; }
    public int skillRange { get; set; }
    public int bulletType1 { get; set; }
    public int bulletType2 { get; set; }
    public string bullet1 { get; set; }
    public string bullet2 { get; set; }
    public string lastattack { get; set; }
    public List<int> story { get; set; }
    public eHeroSubFaction attacked1 { get; set; }
    public eHeroSubFaction attacked2 { get; set; }

    public int robotSkill { get; set; }

    public string GetName()
    {
      // IsNullOrEmpty means an alias of "" also falls back to name.
      if (!string.IsNullOrEmpty(alias))
      {
        return alias;
      }
      return name;
    }

    public eThreeQuationType GetQuality()
    {
      return quality;
    }

    public int GetStar()
    {
      return star;
    }

    public eHeroFaction GetFaction()
    {
      return faction;
    }

    public string GetSpineName()
    {
      return model;
    }

    /// <summary>
    /// Builds the bundle path from model, e.g. model "abc" gives "norvivia/spine/abc", and
    /// GetAsset1Name then gives "abc_SkeletonData".
    /// </summary>
    public string GetABName()
    {
      return "norvivia/spine/" + GetSpineName();
    }

    public string GetAsset1Name()
    {
      return GetSpineName() + "_SkeletonData";
    }

    /// <summary>
    /// The same name for every hero, unlike GetAsset1Name, which depends on model.
    /// </summary>
    public string GetAsset2Name()
    {
      return "effect_SkeletonData";
    }

    public string GetOtherAnim()
    {
      // Only hero id 18 has an extra skeleton; every other id gets an empty string.
      if (id == 18)
      {
        return "hama_SkeletonData";
      }
      return string.Empty;
    }

    public bool GetSkillSpecial1()
    {
      // Inside an instance method this is never null, so the result is the same as calling
      // SkillSpecial1 directly.
      if (this != null && SkillSpecial1())
      {
        return true;
      }
      return false;
    }

    public bool GetSkillSpecial2()
    {
      if (this != null && SkillSpecial2())
      {
        return true;
      }
      return false;
    }

    public bool BelongtoFac(eHeroFaction _Fac)
    {
      // Passing eHeroFaction.All matches every hero, so one call can serve as both a
      // single-faction filter and a "no filter".
      return faction == _Fac || _Fac == eHeroFaction.All;
    }

    /// <summary>
    /// Overrides the base name; BaseGetTplName below still reaches the TplData version.
    /// </summary>
    public override string GetTplName()
    {
      return "hero";
    }

    /// <summary>
    /// Each TplHero allocates its own copy of this list, and Contains scans it linearly; only ids
    /// 18 and 29 qualify.
    /// </summary>
    private List<int> skillSpecial1 = new List<int> { 18, 29 };
    public bool SkillSpecial1()
    {
      return skillSpecial1.Contains(id);
    }

    /// <summary>
    /// Only id 10 qualifies for the second special skill.
    /// </summary>
    private List<int> skillSpecial2 = new List<int> { 10 };
    public bool SkillSpecial2()
    {
      return skillSpecial2.Contains(id);
    }

    public string GetSkillAudio()
    {
      // A null or empty skillEffect falls back to the fixed key "1_01".
      if (string.IsNullOrEmpty(skillEffect))
      {
        return "1_01";
      }
      return skillEffect;
    }

    public Sprite GetHeroIcon()
    {
      // The parameterless overload always asks for the Fang icon type.
      return GetHeroIcon(eHeroIconType.Fang);
    }

    public string GetGoodNum()
    {
      // A hero shown as a good displays no count text.
      return string.Empty;
    }

    public int GetBgIndex()
    {
      // The background index is the quality enum value shifted by two, e.g. a quality value of 3
      // gives index 5.
      return (int)quality + 2;
    }

    public Sprite GetHeroMaskBg()
    {
      return SpriteGetTool.GetStarMaskBgSpr((int)quality);
    }

    public Sprite GetHeroIcon(eHeroIconType _Type)
    {
      return SpriteGetTool.GetHeroIcon(id, _Type);
    }

    public string GetGoodName()
    {
      return GetName();
    }

    public static TplHero GetTpl(int _HeroId)
    {
      // Because of the "as" cast, this gives null when the table has no entry for the id or the
      // entry is not a TplHero; OpenFaction checks for that null, but GetMeridianConsume does not.
      return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, _HeroId) as TplHero;
    }

    public static Dictionary<int, GameHeroModel> GetTpls()
    {
      // If the list is not a TplListCtr<TplHero>, the cast yields null and the next line throws.
      TplListCtr<TplHero> _TplList = MonoSingleton<TplTool>.Instance.GetTplList(eTplType.HeroInfo) as TplListCtr<TplHero>;
      var _Heros = _TplList.GetAllHeros();
      return _Heros;
    }

    /// <summary>
    /// Cache filled on the first GetStroys call; later changes to story are not reflected until the
    /// object is rebuilt.
    /// </summary>
    private List<TplStory> storys;
    public List<TplStory> GetStroys()
    {
      if (storys == null)
      {
        storys = new List<TplStory>();
        // Keeps the order of the story ids, so storys[i] corresponds to story[i].
        for (int i = 0; i < story.Count; i++)
        {
          storys.Add(TplStory.GetTpl(story[i]));
        }
      }
      return storys;
    }

    public static int[] GetMaiProp(int _HeroId, eHeroMaiType _Type, int _Index)
    {
      // The props table is keyed by hero id directly, while GetMeridianConsume goes through the
      // template's merConsume id.
      TplMeridianProps _TplMeridianProps = TplMeridianProps.GetTpl(_HeroId);
      int[] _Props = null;
      switch (_Type)
      {
        case eHeroMaiType.Ren:
          {
            // _Index is zero-based: 0 selects ren1 and 9 selects ren10; any other index leaves the
            // result null.
            switch (_Index + 1)
            {
              case 1:
                {
                  _Props = _TplMeridianProps.ren1;
                  break;
                }
              case 2:
                {
                  _Props = _TplMeridianProps.ren2;
                  break;
                }
              case 3:
                {
                  _Props = _TplMeridianProps.ren3;
                  break;
                }
              case 4:
                {
                  _Props = _TplMeridianProps.ren4;
                  break;
                }
              case 5:
                {
                  _Props = _TplMeridianProps.ren5;
                  break;
                }
              case 6:
                {
                  _Props = _TplMeridianProps.ren6;
                  break;
                }
              case 7:
                {
                  _Props = _TplMeridianProps.ren7;
                  break;
                }
              case 8:
                {
                  _Props = _TplMeridianProps.ren8;
                  break;
                }
              case 9:
                {
                  _Props = _TplMeridianProps.ren9;
                  break;
                }
              case 10:
                {
                  _Props = _TplMeridianProps.ren10;
                  break;
                }
            }
            break;
          }
        case eHeroMaiType.Du:
          {
            // The same zero-based mapping for the du column: 0 gives du1 and 9 gives du10.
            switch (_Index + 1)
            {
              case 1:
                {
                  _Props = _TplMeridianProps.du1;
                  break;
                }
              case 2:
                {
                  _Props = _TplMeridianProps.du2;
                  break;
                }
              case 3:
                {
                  _Props = _TplMeridianProps.du3;
                  break;
                }
              case 4:
                {
                  _Props = _TplMeridianProps.du4;
                  break;
                }
              case 5:
                {
                  _Props = _TplMeridianProps.du5;
                  break;
                }
              case 6:
                {
                  _Props = _TplMeridianProps.du6;
                  break;
                }
              case 7:
                {
                  _Props = _TplMeridianProps.du7;
                  break;
                }
              case 8:
                {
                  _Props = _TplMeridianProps.du8;
                  break;
                }
              case 9:
                {
                  _Props = _TplMeridianProps.du9;
                  break;
                }
              case 10:
                {
                  _Props = _TplMeridianProps.du10;
                  break;
                }
            }
            break;
          }
        case eHeroMaiType.Lase:
          {
            // Lase ignores _Index; any enum value without a case returns null.
            _Props = _TplMeridianProps.lastPoint;
            break;
          }
      }
      return _Props;
    }

    public static int[][] GetMeridianConsume(int _HeroId, eHeroMaiType _Type, int _Index)
    {
      // Requires a hero template for _HeroId, because its merConsume id selects the consume row;
      // each returned inner array is one entry of that row.
      TplMeridianConsume _Tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.MeridianConsume, GetTpl(_HeroId).merConsume) as TplMeridianConsume;
      int[][] _Consume = null;
      switch (_Type)
      {
        case eHeroMaiType.Ren:
          {
            // Same zero-based mapping as in GetMaiProp: 0 gives ren1 and an index outside 0 to 9
            // returns null.
            switch (_Index + 1)
            {
              case 1:
                {
                  _Consume = _Tpl.ren1;
                  break;
                }
              case 2:
                {
                  _Consume = _Tpl.ren2;
                  break;
                }
              case 3:
                {
                  _Consume = _Tpl.ren3;
                  break;
                }
              case 4:
                {
                  _Consume = _Tpl.ren4;
                  break;
                }
              case 5:
                {
                  _Consume = _Tpl.ren5;
                  break;
                }
              case 6:
                {
                  _Consume = _Tpl.ren6;
                  break;
                }
              case 7:
                {
                  _Consume = _Tpl.ren7;
                  break;
                }
              case 8:
                {
                  _Consume = _Tpl.ren8;
                  break;
                }
              case 9:
                {
                  _Consume = _Tpl.ren9;
                  break;
                }
              case 10:
                {
                  _Consume = _Tpl.ren10;
                  break;
                }
            }
            break;
          }
        case eHeroMaiType.Du:
          {
            switch (_Index + 1)
            {
              case 1:
                {
                  _Consume = _Tpl.du1;
                  break;
                }
              case 2:
                {
                  _Consume = _Tpl.du2;
                  break;
                }
              case 3:
                {
                  _Consume = _Tpl.du3;
                  break;
                }
              case 4:
                {
                  _Consume = _Tpl.du4;
                  break;
                }
              case 5:
                {
                  _Consume = _Tpl.du5;
                  break;
                }
              case 6:
                {
                  _Consume = _Tpl.du6;
                  break;
                }
              case 7:
                {
                  _Consume = _Tpl.du7;
                  break;
                }
              case 8:
                {
                  _Consume = _Tpl.du8;
                  break;
                }
              case 9:
                {
                  _Consume = _Tpl.du9;
                  break;
                }
              case 10:
                {
                  _Consume = _Tpl.du10;
                  break;
                }
            }
            break;
          }
        case eHeroMaiType.Lase:
          {
            _Consume = _Tpl.lastPoint;
            break;
          }
      }
      return _Consume;
    }

    /// <summary>
    /// Only these seven properties are mapped; any other ePlayerProperty value returns 0 rather
    /// than failing.
    /// </summary>
    public int GetPlayerProperty(ePlayerProperty _Property)
    {
      int _ReturnInt = 0;
      switch (_Property)
      {
        case ePlayerProperty.Hp:
          {
            _ReturnInt = hp;
            break;
          }
        case ePlayerProperty.Mp:
          {
            _ReturnInt = mp;
            break;
          }
        case ePlayerProperty.Atk:
          {
            _ReturnInt = atk;
            break;
          }
        case ePlayerProperty.Ap:
          {
            _ReturnInt = ap;
            break;
          }
        case ePlayerProperty.Food:
          {
            _ReturnInt = food;
            break;
          }
        case ePlayerProperty.Gold:
          {
            _ReturnInt = gold;
            break;
          }
        case ePlayerProperty.Def:
          {
            _ReturnInt = def;
            break;
          }
      }
      return _ReturnInt;
    }

    public static bool OpenFaction(eHeroFaction _Fac)
    {
      // Every faction is open except QiZong.
      bool _Open = true;
      if (_Fac == eHeroFaction.QiZong)
      {
        _Open = false;
      }
      return _Open;
    }

    public static bool OpenFaction(int _Id)
    {
      TplHero _Hero = GetTpl(_Id);
      if (_Hero == null)
      {
        return false;
      }
      return OpenFaction(_Hero.GetFaction());
    }

    public static int[] GetHeroUpgrade(int _HeroId)
    {
      // Element [0] is the count of the player's hero item, and element [1] is the summed star
      // cost to compare it against.
      int[] _ReturnArr = new int[2];
      int _MinSpWan = 0;
      int _MaxSpWan = 0;
      if (Singleton<GamePlayerMng>.Instance.HaveHero(_HeroId))
      {
        // An owned hero pays for exactly one star: at star 2 the range is 3..3, so the cost is
        // TplUpgradeStar(3).hero. At star 5 the clamp gives 5..5, so star 5's cost is charged
        // again.
        _MinSpWan = Singleton<GamePlayerMng>.Instance.GetHeroStar(_HeroId);
        _MaxSpWan = Math.Min(TplHero.MaxStar, _MinSpWan + 1);
        _MinSpWan = _MaxSpWan;
      }
      else
      {
        // A hero the player does not own sums every star from 1 to its quality value, e.g. a
        // quality of 3 adds the costs of stars 1, 2 and 3. A missing template leaves the maximum
        // at 0, so the loop never runs and the cost is 0.
        _MinSpWan = 1;
        var _Hero = TplHero.GetTpl(_HeroId);
        if (_Hero != null)
        {
          _MaxSpWan = (int)_Hero.quality;
        }
      }
      int _CostSpWawn = 0;
      for (int i = _MinSpWan; i <= _MaxSpWan; ++i)
      {
        var _StarInfo = TplUpgradeStar.GetTpl(i);
        // Star levels with no upgrade row add nothing to the cost.
        if (_StarInfo != null)
        {
          _CostSpWawn += _StarInfo.hero;
        }
      }
      var _HeroItem = Singleton<GamePlayerMng>.Instance.GetHeroItem(_HeroId);
      // With no hero item, the count is 0.
      _ReturnArr[0] = _HeroItem != null ? _HeroItem.Num : 0;
      _ReturnArr[1] = _CostSpWawn;
      return _ReturnArr;
    }

    public static bool HeroCanUpgrade(int _Hero)
    {
      int[] _HeroInfo = GetHeroUpgrade(_Hero);
      // The comparison is inclusive, so an exact match is enough, and a cost of 0 always reports
      // that the hero can upgrade.
      return _HeroInfo[1] <= _HeroInfo[0];
    }

    public string BaseGetTplName()
    {
      // Gives callers the TplData name that the override above hides.
      return base.GetTplName();
    }
  }
}
