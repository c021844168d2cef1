/*
 * Fills the card grid on the right of the army screen with the selected team's hero cards plus the
 * starting deck of the team's faction. It also hosts an ArmyCommon component that handles the hero
 * slots and forwards slot changes. Init must run before the other methods, because it creates that
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

namespace JiangHu
{
    public class GameArmyRightUICtr:CardBagUICtr
    {
        private ArmyCommon common;

        public override void Init()
        {
            // Set before base.Init so the row width is already in place when the base
            // initialization runs.
            oneRowCount = 3;
            base.Init();
            common = gameObject.AddComponent<ArmyCommon>();
            common.Init(true);
        }

        public override void End()
        {
            base.End();
            common.End();
        }

        public void UpdateInfo(List<int> _ListModel)
        {
            List<CardModel> _List = new List<CardModel>();
            // The faction comes from the first hero that resolves. If none does, it stays None,
            // and None is cast to int as the deck lookup key.
            eHeroFaction _Faction = eHeroFaction.None;
            GameHeroModel _Model = null;
            for(int i = 0; i < _ListModel.Count; i++)
            {
                _Model = Singleton<GamePlayerMng>.Instance.GetHero(_ListModel[i]);
                if(_Model != null)
                {
                    var _Card = _Model.GetCard();
                    if(_Card != null)
                    {
                        _List.Add(_Card);
                    }
                    if(_Faction == eHeroFaction.None)
                    {
                        _Faction = _Model.GetTplHero().faction;
                    }
                }
            }
            TplOriginDeck _Tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.OriginDeck, (int)_Faction) as TplOriginDeck;
            // Factions with no deck template, or with a template that has no deck, add no extra
            // cards.
            if(_Tpl != null && _Tpl.deck != null)
            {
                for(int i = 0; i < _Tpl.deck.Count; i++)
                {
                    var _Card = Singleton<CardLoadMng>.Instance.SpawnCard(_Tpl.deck[i]);
                    _List.Add(_Card);
                }
            }

            common.UpdateInfo(_ListModel);
            Enter(_List);
        }

        public void UpdateInfo()
        {
            // Clears the hero slots and empties the grid.
            common.HidelInfo();
            Enter(new List<CardModel>());
        }

        public List<int> GetHeroIds()
        {
            return common.GetHeros();
        }

        public void SetHeroChange(Action<int, int> _Del)
        {
            common.SetChangeHead(_Del);
        }
    }
}
