/*
 * Builds battle actor models for NPCs from templates. The private constructor, run through the
 * Singleton base, caches the NPC template list and its count. SpawnNpcModel looks up the NPC,
 * settles its faction, fetches faction props and a level-based deck, then works out hand size, HP,
 * attack and defence and fills a BattleActorModel through chained setters before loading its
 * cards. Each stat gets a random roll between 0.9 and 1.1, so two spawns of the same NPC can
 * differ.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class NpcLoadMng : Singleton<NpcLoadMng>
    {
        private NpcLoadMng()
        {
            Init();
        }
        private int _length;
        private ITplList _listCtr;
        private void Init()
        {
            _listCtr = MonoSingleton<TplTool>.Instance.GetTplList(eTplType.Npc);
            // The count is cached once, so the random pickers below never see entries added to the
            // list later.
            _length = _listCtr.GetDatas().Count;
        }

        public TplNpc GetNpc(int _Id)
        {
            TplNpc _Npc = (TplNpc)_listCtr.GetData(_Id);
            return _Npc;
        }
        public BattleActorModel SpawnNpcModel(eMapEventType _Type, int _Id, float _Star, int _Level, TplFloor _Floor, int _Hp)
        {
            TplNpc _Npc = _listCtr.GetData(_Id) as TplNpc;
            eHeroFaction _Faction = _Npc.type;
            // A None faction is rolled from 1 to 4 (Unity's integer Range excludes the max) and
            // rerolled while the level is 5 or lower and the roll is QiZong, so low-level NPCs
            // never get that faction this way.
            if (_Faction == eHeroFaction.None)
            {
                do
                {
                    _Faction = (eHeroFaction)UnityEngine.Random.Range(1, 5);
                }
                while (_Level <= 5 && _Faction == eHeroFaction.QiZong);
            }

            TplNpcProps _Prop = getProp((int)_Faction);
            TplNpcDeck _Deck = GetDeck(_Level);
            BattleActorModel _Model = new BattleActorModel(_Npc.name, _Faction, _Level);
            _Model.SetSkillInfo(_Npc.featureCard1,_Type);

            // hand1 is the fallback for any faction not listed in the switch.
            int _Hand = _Deck.hand1;
            switch (_Faction)
            {
                case eHeroFaction.HaoXia:
                    _Hand = _Deck.hand1;
                    break;
                case eHeroFaction.CiKe:
                    _Hand = _Deck.hand2;
                    break;
                case eHeroFaction.YouXia:
                    _Hand = _Deck.hand3;
                    break;
                case eHeroFaction.QiZong:
                    _Hand = _Deck.hand4;
                    break;
                default:
                    break;
            }
            // Every event type except Fighting gets one extra card of hand size.
            if (_Type != eMapEventType.Fighting)
                _Hand += 1;

            int _HP = GetHp(_Npc, _Prop, _Star, _Level);
            switch (_Type)
            {
                case eMapEventType.MainHero:
                case eMapEventType.RangeHero:
                    {
                        // Hero types get 1.5 times HP, rounded through QTool.FloatCelling, e.g.
                        // 100 becomes 150; bosses get exactly double.
                        float _Value = (float)(_HP * 1.5f);
                        _HP = QTool.FloatCelling(_Value);
                    }break;
                case eMapEventType.Boss:
                    {
                        _HP *= 2;
                    }break;
                default:
                    break;
            }
    
            // A positive _Hp argument replaces the computed value outright, hero and boss scaling
            // included; zero or negative keeps it.
            if (0 < _Hp)
                _HP = _Hp;

            int _Def = GetDef(_Npc, _Prop, _Star, _Level);
            _Model.SetHpInfo(_HP).SetAtkInfo(GetAtk(_Npc,_Prop,_Star,_Level)).SetApInfo(1).SetMpInfo(1).SetDefInfo(_Def).SetMaxHandCount(_Hand).SetHeadId(_Npc.Tpl.id);
            _Model.InitCard(_Npc.GetDeck1(),_Level,_Star);
            _Model.SetNpc(_Npc);
            return _Model;
        }
        private TplNpc rangeOneNpc()
        {
            // Unity's integer Range excludes _length, so the index stays within the cached count.
            int _Index = Random.Range(0, _length);
            List<TplData> _List = _listCtr.GetDatas();
            TplNpc _Npc = (TplNpc)_List[_Index];
            return _Npc;
        }
        private TplNpc rangeOneNpc(System.Random _Random)
        {
            // Same pick with a caller-supplied System.Random, whose Next also excludes the upper
            // bound, so a seeded generator gives a repeatable choice.
            int _Index = _Random.Next(0, _length);
            List<TplData> _List = _listCtr.GetDatas();
            TplNpc _Npc = (TplNpc)_List[_Index];
            return _Npc;
        }
        private TplNpcProps getProp(int _Type)
        {
            TplNpcProps _Prop = (TplNpcProps)MonoSingleton<TplTool>.Instance.GetTplData(eTplType.NpcProps, _Type);
            return _Prop;
        }
        public static TplNpcDeck GetDeck(int _Level)
        {
            TplListCtr<TplNpcDeck> _NpcDecks = (TplListCtr<TplNpcDeck>)MonoSingleton<TplTool>.Instance.GetTplList(eTplType.NpcDeck);
            return _NpcDecks.GetRealData(_Level);
        }
        private int GetHp(TplNpc _Npc,TplNpcProps _Prop, float _Star,int _Level)
        {
            // Base plus per-star and per-level growth, with level growth raised by half per extra
            // star; e.g. hp 100, hpStar 20, hpLevel 10 at star 2 and level 3 gives 100 + 20 + 10 ×
            // 2 × 1.5 = 150 before the roll.
            float _Hp = _Prop.hp + _Prop.hpStar * (_Star - 1) 
                + _Prop.hpLevel * (_Level - 1) * (1 + (_Star - 1) * 0.5f);
            _Hp *= Random.Range(0.9f, 1.1f);
            if (0 < _Npc.hpAmend)
            {
                _Hp *= (float)_Npc.hpAmend;
            }
            // A positive template hp overrides the formula, the roll and the amend together.
            if (0 < _Npc.hp)
                _Hp = _Npc.hp;
            if (_Hp < 0)
                _Hp = 0;

            return QTool.FloatCelling(_Hp);
        }
    
    
        private int GetAtk(TplNpc _Npc, TplNpcProps _Prop, float _Star, int _Level)
        {
            // Same shape as HP, but level growth rises by 0.3 per extra star instead of 0.5, and
            // no fixed template value can override it.
            float _Atk = (float)(_Prop.atk + _Prop.atkStar * (_Star - 1)
                + _Prop.atkLevel * (_Level - 1) * (1 + (_Star - 1) * 0.3f));
            _Atk *= Random.Range(0.9f, 1.1f);
            if (0 < _Npc.atkAmend)
            {
                _Atk *= (float)_Npc.atkAmend;
            }
            if (_Atk < 0)
                _Atk = 0;

            return QTool.FloatCelling(_Atk);
        }

        private int GetDef(TplNpc _Npc, TplNpcProps _Prop, float _Star, int _Level)
        {
            // Defence uses the attack formula with the def fields, so the same 0.3 star factor
            // applies.
            float _Def = (float)(_Prop.def + _Prop.defStar * (_Star - 1)
                + _Prop.defLevel * (_Level - 1) * (1 + (_Star - 1) * 0.3f));
            _Def *= Random.Range(0.9f, 1.1f);
            if (0 < _Npc.defAmend)
            {
                _Def *= (float)_Npc.defAmend;
            }
            if (_Def < 0)
                _Def = 0;

            return QTool.FloatCelling(_Def);
        }
    }
}
