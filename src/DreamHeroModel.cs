/*
 * Wraps a hero for dreamland map play, holding map-only equipment keyed by slot and a separate
 * card on top of the base hero model. Either constructor ends in InitCard, which must run before
 * any equipment method because it creates the slot dictionary. Dressing and undressing change that
 * dictionary, and the stat overrides add each equipped item's values to the base values.
 * GetDreamJsonInfo saves weapon, skill cooldown, equipment and card into a CacheMapHeroInfo, and
 * SetDreamJsonInfo rebuilds them from one. The Base* methods return the values without the
 * equipment bonuses or the map card.
 */
using UnityEngine;
using System.Collections.Generic;
using JiangHu;
using XLua;
using DG.Tweening;

namespace JiangHu
{
/// <summary>
/// 卡组英雄数据模型
/// </summary>
[Hotfix]
public class DreamHeroModel : GameHeroModel
{
    /// <summary>
    /// 装备信息
    /// </summary>
    Dictionary<eEquipPos, EquipModel> dicEquip;

    /// <summary>
    /// 卡牌
    /// </summary>
    private CardModel dreamCard;


    /// <summary>
    /// 通过基础数字包初始化
    /// </summary>
    public DreamHeroModel(GameHeroModel _Model)
    {

         // Takes the source hero's JSON model and passes a newly constructed JsonHeroModel built
         // from it to Init, so this instance is initialised from its own model object.
         JsonHeroModel a_jsonModel = _Model.GetJosnModel();
         a_jsonModel = new JsonHeroModel(a_jsonModel);
        Init(a_jsonModel);

        InitCard();

        //  weaponModel
        JsonWeaponModel gameWeapon = _Model.GetGameWeaponModel();
        // A weapon is attached only when the source has one with durability above zero; otherwise
        // weaponModel is left as Init set it.
        if(gameWeapon != null && gameWeapon.GetDurability() > 0)
        {
            WeaponModel tempWeapon = new WeaponModel(gameWeapon);
            weaponModel = tempWeapon;

        }  

      
    }

    /// <summary>
    /// 通过配置表初始化
    /// </summary>
    public DreamHeroModel(TplHero _Hero)
        :base(_Hero)
    {
        InitCard();
    }

    /// <summary>
    /// Creates the empty slot dictionary and, when the base hero has a card, a separate CardModel
    /// built from it for map use.
    /// </summary>
    private void InitCard()
    {
        dicEquip = new Dictionary<eEquipPos, EquipModel>();

        // Calls base.GetCard rather than GetCard because the override returns dreamCard, which is
        // still null at this point.
        CardModel dataCard = base.GetCard();
        if (dataCard != null)
        {
            dreamCard = new CardModel(dataCard);
        }
    }
    
	//dream获取武器模型
    public WeaponModel GetDreamlandWeaponModel()
    {
        // The "as" cast yields null when weaponModel is null or not a WeaponModel, so callers must
        // check the result.
        return weaponModel as WeaponModel;
    }

    public void CutWeaponCd()
    {
        if (weaponModel != null)
        {            
            GetDreamlandWeaponModel().curCdCool--;
        }
    }

    /// <summary>
    /// 获取套装数量
    /// </summary>
    public int GetSuitCount(int _Type)
    {
        // Counts equipped items whose suit equals _Type; for example, helmet and ornament both of
        // suit 3 with _Type 3 give 2.
        int back = 0;
        using (var iter = dicEquip.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                if (iter.Current.Value.suit == _Type)
                {
                    back++;
                }
            }
        }

        return back;
    }

    /// <summary>
    /// 是否已经存在这个位置的装备
    /// </summary>
    public bool IsExiseEquip(eEquipPos _Pos)
    {
        // True only when the slot key exists and holds a non-null item.
        return dicEquip.ContainsKey(_Pos)
            && dicEquip[_Pos] != null;
    }

    /// <summary>
    /// 是否已经穿戴这件装备
    /// </summary>
    public bool IsExiseEquip(EquipModel _Data)
    {
        // Compares each equipped item with _Data through Same and stops at the first match.
        bool back = false;
        using (var iter = dicEquip.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                if(iter.Current.Value.Same(_Data))
                {
                    back = true;
                    break;
                }
            }
        }

        return back;
    }

    /// <summary>
    /// 获取装备
    /// </summary>
    public List<EquipModel> GetEquips()
    {
        List<EquipModel> back = new List<EquipModel>();
        using (var iter = dicEquip.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                // Null slot values are skipped, so the list holds only real items, in dictionary
                // enumeration order.
                if(iter.Current.Value != null)
                {
                    back.Add(dicEquip[iter.Current.Key]);
                }
            }
        }
        return back;
    }

    /// <summary>
    /// 获取这个位置的装备
    /// </summary>
    public EquipModel GetEquip(eEquipPos _Pos)
    {
        // Returns null both when the slot was never filled and when it was undressed.
        if (dicEquip.ContainsKey(_Pos))
        {
            return dicEquip[_Pos];
        }
        else
        {
      
            return null;
        }
    }

    public EquipModel GetEquip(int _Id)
    {

        // Returns the first equipped item with a matching Tid, or null; with duplicates, which one
        // is found depends on dictionary order.
        EquipModel back = null;
        using (var iter = dicEquip.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                
                if (iter.Current.Value.Tid == _Id)
                {
                    back = dicEquip[iter.Current.Key];
                    break;
                }
            }
        }
        return back;

    }

    /// <summary>
    /// 装备装备
    /// </summary>
    /// <returns>如果装备位置已经有装备这返回顶下来的装备</returns>
    public EquipModel DressEquip(EquipModel _Data)
    {
        // Each slot holds one item, keyed by the item's position type. An empty slot takes the
        // item and null is returned; an occupied slot is overwritten and the displaced item is
        // returned so the caller can handle it.
        if (!dicEquip.ContainsKey(_Data.GetPosType()))
        {
            dicEquip.Add(_Data.GetPosType(), _Data);
            return null;
        }
        else
        {
            EquipModel back = dicEquip[_Data.GetPosType()];
            dicEquip[_Data.GetPosType()] = _Data;
            return back;
        }

    }

    /// <summary>
    /// 脱掉指定装备
    /// </summary>
    public EquipModel DisDressEquip(eEquipPos _Pos)
    {
        // Removes the key rather than storing null, so IsExiseEquip and GetEquip both report the
        // slot as empty afterwards.
        if (dicEquip.ContainsKey(_Pos))
        {
            EquipModel back = dicEquip[_Pos];
            dicEquip.Remove(_Pos);
            return back;
        }
        else
        {      
            return null;
        }
    }

    /// <summary>
    /// 脱掉指定装备
    /// </summary>
    public void DisDressEquip(EquipModel _Data)
    {
        // Clears whatever item occupies _Data's slot type and discards the returned item.
        DisDressEquip(_Data.GetPosType());

    }

    /// <summary>
    /// 是否有第一个套装
    /// </summary>
    public bool HaveSuitOne()
    {
        bool back = false;
        // The first suit counts as active when both helmet and ornament are worn and share a suit
        // value.
        EquipModel helmet = GetEquip(eEquipPos.Helmet);
        EquipModel orn = GetEquip(eEquipPos.Ornament);
        if(helmet != null && orn != null && helmet.suit == orn.suit)
        {
            back = true;
        }
        return back;
    }

    /// <summary>
    /// 是否有第二个套装
    /// </summary>
    public bool HaveSuitTwo()
    {
        bool back = false;
        // The second suit needs cloth, gloves and shoes all worn with one shared suit value.
        EquipModel eCloth = GetEquip(eEquipPos.Cloth);
        EquipModel eGlove = GetEquip(eEquipPos.Glove);
        EquipModel eShoes = GetEquip(eEquipPos.Shoes);
        if (eCloth != null && eGlove != null && eShoes != null
            && eCloth.suit == eGlove.suit
            && eShoes.suit == eGlove.suit)
        {
            back = true;
        }
        return back;
    }

    /// <summary>
    /// 获取最大Hp数值
    /// </summary>
    public override int GetHp()
    {
        // Each stat override starts from the base value and adds every equipped item's
        // contribution; for example, base 100 with items giving 20 and 15 returns 135.
        int back = base.GetHp();
        using (var iter = dicEquip.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                back += iter.Current.Value.hp;
            }
        }

        return back;
    }

    /// <summary>
    /// 获取防御数值
    /// </summary>
    public override int GetDef()
    {
        int back = base.GetDef();
        using (var iter = dicEquip.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                back += iter.Current.Value.def;
            }
        }
        return back;
    }

    /// <summary>
    /// 获取攻击数值
    /// </summary>
    public override int GetAtk()
    {
        int back = base.GetAtk();
        using (var iter = dicEquip.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                back += iter.Current.Value.atk;
            }
        }

        return back;
    }

    /// <summary>
    /// 获取Ap数值
    /// </summary>
    public override int GetAp()
    {
        int back = base.GetAp();
        using (var iter = dicEquip.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                back += iter.Current.Value.GetAp();
            }
        }

        return back;
    }

    /// <summary>
    /// 获取Mp数值
    /// </summary>
    public override int GetMp()
    {
        int back = base.GetMp();
        using (var iter = dicEquip.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                back += iter.Current.Value.GetMp();
            }
        }

        return back;
    }

    /// <summary>
    /// 获取食物数值
    /// </summary>
    public override int GetFood()
    {
        // Food and gold get no equipment bonus and simply return the base value.
        int back = base.GetFood();

        return back;
    }

    /// <summary>
    /// 获取金币数值
    /// </summary>
    public override int GetGold()
    {
        int back = base.GetGold();
        return back;
    }

    /// <summary>
    /// 获取缓存地图中装备信息
    /// </summary>
    /// <returns>梦境数据</returns>
    public CacheMapHeroInfo GetDreamJsonInfo()
    {
        // Weapon fields are set only when a dreamland weapon exists, so a hero without one is
        // saved with weapinId at its default.
        CacheMapHeroInfo back = new CacheMapHeroInfo();

        back.id = GetId();
        
        WeaponModel tempWeapon = GetDreamlandWeaponModel();
        if(tempWeapon != null)
        {
            back.weaponCd = tempWeapon.curCdCool;
            back.weapinId = tempWeapon.GetId();
        }

        

        back.skillCd = GetSkill().GetCurCd();

        back.listEquip = new List<CacheMapEquip>();
        using (var iter = dicEquip.GetEnumerator())
        {
            while (iter.MoveNext())
            {
                if (iter.Current.Value != null)
                {
                    // Each non-null equipped item becomes one CacheMapEquip entry.
                    CacheMapEquip temp = new CacheMapEquip(iter.Current.Value);
                    back.listEquip.Add(temp);
                }
            }
        }

        // The card is saved only when it exists and has a positive Tid; otherwise back.card stays
        // unset.
        if(dreamCard != null && 0 < dreamCard.GetTid())
        {
            CacheMapCard temp = new CacheMapCard(dreamCard);

            back.card = temp;
        }

        return back;
    }
    /// <summary>
    /// 设置缓存地图中的英雄数据
    /// </summary>
    /// <param name="_Info">Info.</param>
    public void SetDreamJsonInfo(CacheMapHeroInfo _Info)
    {
        GetSkill().SetCurCd(_Info.skillCd);
        // A weapinId of zero is read as having no weapon, so any current weapon is cancelled.
        // Otherwise the weapon is set first, which lets the cooldown be written to it.
        if(_Info.weapinId != 0)
        {
            SetWeapon(_Info.weapinId);
            GetDreamlandWeaponModel().curCdCool = _Info.weaponCd;
        }
        else
        {
            CancleWeapon();
        }

        for (int _i = 0; _i < _Info.listEquip.Count; _i++)
        {
            CacheMapEquip temp = _Info.listEquip[_i];

            // Each saved item is spawned from its suit, slot and level, then has its saved fields
            // applied. DressEquip overwrites an item already in the same slot, and slots absent
            // from the list keep their current items.
            EquipModel equip = Singleton<MapEquipGenMng>.Instance.SpawnEquip(temp.suit, temp.pos, temp.level);
            equip.SetInfo(temp);

            DressEquip(equip);
        }
        //不要随便实例化,这边使用池装载会出现问题。
        dreamCard = null;
        if(_Info.card != null)
        {
            // The card is spawned by id from the card loader, then its star, level and added
            // effects are restored in that order.
            dreamCard = Singleton<CardLoadMng>.Instance.SpawnCard(_Info.card.id);
            dreamCard.SetStar(_Info.card.star);
            dreamCard.SetHaveLevel(_Info.card.haveLevel);
            dreamCard.OpSpecialPowers(_Info.card.addEffects);
        }
    }
    /// <summary>
    /// 获取卡牌
    /// </summary>
    public override CardModel GetCard()
    {
        // Returns the map card, not the base hero's card; BaseGetCard gives the latter.
        return dreamCard;
    }

    /// <summary>
    /// 移除卡牌
    /// </summary>
    public void RemoveCard(CardModel _Card)
    {
        // Clears the single card slot whatever card is passed.
        dreamCard = null;
    }

    /// <summary>
    /// 是否有这张卡
    /// </summary>
    public bool IsHaveCard(CardModel _Card)
    {
        // Reference comparison, so a different CardModel with the same data returns false.
        return dreamCard == _Card;
    }

    /// <summary>
    /// The Base* accessors return the base model's values and skip the equipment bonuses added by
    /// the overrides above.
    /// </summary>
    public int BaseGetHp()
    {
        return base.GetHp();
    }

    public int BaseGetDef()
    {
        return base.GetDef();
    }

    public int BaseGetAtk()
    {
        return base.GetAtk();
    }

    public int BaseGetAp()
    {
        return base.GetAp();
    }

    public int BaseGetMp()
    {
        return base.GetMp();
    }

    public int BaseGetFood()
    {
        return base.GetFood();
    }

    public int BaseGetGold()
    {
        return base.GetGold();
    }

    public CardModel BaseGetCard()
    {
        return base.GetCard();
    }

}
}
