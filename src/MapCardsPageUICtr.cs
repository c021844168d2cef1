/*
 * A popup panel that lists cards in two ways. When it is opened with a pool type and a battle
 * actor, two tab buttons switch between that actor's Giveup pile and a first list: the actor's
 * hand for a non-user actor, or its Pool pile for the user. When it is opened with no arguments,
 * it lists every card the player owns. Open(eCardPageType, ...) opens the page and then calls
 * SetItemClick, which filters the player's cards for one operation, wires a click handler that
 * shows card info, and keeps the page open until the operation reports back. canClose, mapType and
 * specialId are shared by SetItemClick, its click closure, GetCanClose and GetSuitCards.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class MapCardsPageUICtr:QUIPanel
    {
        private CardBagUICtr cardBg;

        private Text texCount;

        private GameObject goLeft;
        private Button btnOne;
        private Button btnTwo;

        private BattleActorCtr ctr;
        private Sprite[] spr;
        private Text texOne;
        private Text texTwo;
        private BoxOutline boxOne;
        private BoxOutline boxTwo;
        private Color colorNormal;
        private Color coloeOutline;
        /// <summary>
        /// GetCanClose returns this value. SetItemClick clears it for any type other than
        /// NormalShow, so the page stays open until the operation's callback sets it back to true.
        /// </summary>
        private bool canClose = true;

        private eCardPageType mapType;
        private int specialId;
        public override void Init()
        {
            base.Init();
            texCount=GetTex("TexCount");
            cardBg=GetComponent<CardBagUICtr>();
            cardBg.Init();

            goLeft=GetGo("left");
            btnOne=InitBtnHaveSound("btnOne",BtnOneClick);
            btnTwo=InitBtnHaveSound("btnTwo",BtnTwoClick);
            texOne=GetTex("texOne");
            texTwo=GetTex("texTwo");
            boxOne=texOne.GetComponent<BoxOutline>();
            boxTwo=texTwo.GetComponent<BoxOutline>();
            // Index 0 holds the normal tab sprite and index 1 the pressed one. btnStateChange
            // picks the sprite for each tab from this pair.
            spr=new Sprite[2];
            spr[0]=QLoad.LoadSprite(eABType.DreamSprite,"btnCardPageNormal");
            spr[1]=QLoad.LoadSprite(eABType.DreamSprite,"btnCardPagePress");
            // These colours are captured from the layout before any tab switch changes them, so
            // btnStateChange can restore the inactive tab's text colour and the active outline
            // colour.
            colorNormal=texTwo.color;
            coloeOutline=boxOne.effectColor;
        }
        protected override void End()
        {
            base.End();
            cardBg.End();
        }
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // An empty argument list selects the all-cards view and hides the tab column.
            // Otherwise _Arg[0] must be an eCardPoolType and _Arg[1] the actor, because both tab
            // handlers call methods on ctr.
            bool have=(0 < _Arg.Length);
            goLeft.SetActive(have);
            // The page is closable on each entry. Only SetItemClick can clear this flag.
            canClose=true;
            if(have)
            {
                eCardPoolType pool=(eCardPoolType)_Arg[0];
                ctr=_Arg[1] as BattleActorCtr;
                // Any pool value other than Pool, including Giveup, opens on the second tab.
                if(pool==eCardPoolType.Pool)
                {
                    BtnOneClick();
                }
                else
                {
                    BtnTwoClick();
                }
            }
            else
            {
                ShowListCard(Singleton<DreamPlayerMng>.Instance.GetAllCard());
            }
        }
        
        public override void Exit()
        {
            // mapType and ctr are cleared so that a later opening does not act on this opening's
            // operation or actor.
            mapType = eCardPageType.None;
            ctr = null;
            cardBg.Exit();
            base.Exit();
        }

        public void SetItemClick(eCardPageType _Type,Action<string> _DelFinsh,int _SpeicalId)
        {
            mapType =_Type;
            // Only plain display may be closed freely. Every operation mode has to end through the
            // finish callback below.
            canClose = mapType==eCardPageType.NormalShow;
            specialId = _SpeicalId;

            switch (mapType)
            {
                case eCardPageType.NormalShow:
                {
                    cardBg.SetItemClick(null);
                    break;
                }
                case eCardPageType.UpgradeLevel:
                case eCardPageType.RemoveCard:
                case eCardPageType.CopyCard:
                case eCardPageType.ChangeCard:
                case eCardPageType.AddPower:
                {
                    // The handler receives the clicked card's UI. UpgradeLevel opens the info view
                    // with index 2, and the other operations use 0.
                    cardBg.SetItemClick((_CardUI)=> {
                        JsonCardModel model = _CardUI.Card;
                        BattleActorCtr actor = _CardUI.Actor;
                        int index = 0;
                        if (mapType == eCardPageType.UpgradeLevel)
                        {
                            index = 2;
                        }
                        BattleCardInfoUICtr battleCard= BattleCardInfoUICtr.ShowInfo(model,actor, index,false);
                        // When the info view reports a result string, closing is re-enabled before
                        // CloseSelf so that GetCanClose lets the close through. The caller's
                        // callback then receives the string.
                        battleCard.ShowExtraInfo(mapType,(_Str)=> {
                            canClose = true;
                            CloseSelf();
                            if (_DelFinsh != null)
                            {
                                _DelFinsh(_Str);
                            }
                        }, specialId);
                    });
                    break;
                }
            }
            // Example: if no card qualifies for UpgradeLevel, the list is empty and canClose is
            // false, so the page closes at once and reports an empty string. In NormalShow an
            // empty result changes nothing, and the list shown on Enter stays.
            var list = GetSuitCards(mapType, specialId);
            if (0 <list.Count)
            {
                ShowListCard(list);
            }
            else if(!canClose)
            {
                CloseSelf();
                if (_DelFinsh != null)
                {
                    _DelFinsh(string.Empty);
                }
            }
        }

        /// <summary>
        /// Builds a new list on each call. UpgradeLevel keeps cards whose GetHaveLevel is false,
        /// AddPower keeps cards without the battle effect for specialId (which SetItemClick assigns
        /// before calling), and any other type copies every card.
        /// </summary>
        private List<CardModel> GetSuitCards(eCardPageType _Type,int _Info)
        {
            List<CardModel> list = new List<CardModel>();
            List<CardModel> allCard = Singleton<DreamPlayerMng>.Instance.GetAllCard();
            if (_Type == eCardPageType.UpgradeLevel)
            {
                for (int i = 0; i < allCard.Count; i++)
                {
                    if (!allCard[i].GetHaveLevel())
                    {
                        list.Add(allCard[i]);
                    }
                }
            }else if(_Type == eCardPageType.AddPower)
            {
                for (int i = 0; i < allCard.Count; i++)
                {
                    if (!allCard[i].HaveBattleEffect(specialId))
                    {
                        list.Add(allCard[i]);
                    }
                }
            }
            else if(0<allCard.Count)
            {
                list.AddRange(allCard);
            }
           
            return list;
        }

        /// <summary>
        /// This overload takes the player's collection. The JsonCardModel overload below passes ctr
        /// along for battle piles.
        /// </summary>
        private void ShowListCard(List<CardModel> _List)
        {
            texCount.text = "卡牌数量:" + _List.Count;
            cardBg.Enter(_List);
        }

        private void ShowListCard(List<JsonCardModel> _List)
        {
            texCount.text = "卡牌数量:" + _List.Count;
            cardBg.Enter(_List,ctr);
        }

        /// <summary>
        /// Called directly by Enter and by the button, so ctr must already be set. The label is 手牌
        /// for a non-user actor's hand and 牌库 for the user's Pool pile.
        /// </summary>
        private void BtnOneClick()
        {
            List<JsonCardModel> models=null;
            if (!ctr.IsUser())
            {
                texOne.text = "手牌";
                models = ctr.Model.ListHand;
            }
            else
            {
                texOne.text = "牌库";
                models =ctr.GetPoolCard(eCardPoolType.Pool);
            }
            ShowListCard(models);
            btnStateChange(true);
        }

        private void BtnTwoClick()
        {
            var models = ctr.GetPoolCard(eCardPoolType.Giveup);
            ShowListCard(models);
            btnStateChange(false);
        }

        /// <summary>
        /// When _IsOne is true, the first tab becomes active: it gets the pressed sprite, white
        /// text and an enabled outline. The other tab gets the normal sprite, the stored text
        /// colour and a disabled outline. SetNativeSize resizes each image to its new sprite.
        /// </summary>
        private void btnStateChange(bool _IsOne)
        {
            btnOne.image.sprite=spr[_IsOne?1:0];
            btnTwo.image.sprite=spr[_IsOne?0:1];
            btnOne.image.SetNativeSize();
            btnTwo.image.SetNativeSize();
            boxOne.enabled=_IsOne;
            boxTwo.enabled=!_IsOne;
            if (_IsOne)
            {
                texOne.color=Color.white;
                boxOne.effectColor=coloeOutline;
                texTwo.color=colorNormal;
            }
            else
            {
                texTwo.color=Color.white;
                boxTwo.effectColor=coloeOutline;
                texOne.color=colorNormal;
            }
        }
        protected override bool GetCanClose()
        {
            return canClose;
        }

        public static void Open(eCardPageType _Type, Action<string> _DelFinsh = null,int _SpecialId=0)
        {
            // The popup is opened without arguments, and SetItemClick then configures the
            // operation on the returned page. The cast expects the popup to be this type.
            MapCardsPageUICtr page = MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.DreamPopup, QUIName_Dream.MapCardsPageUICtr.ToString()) as MapCardsPageUICtr;
            page.SetItemClick(_Type, _DelFinsh,_SpecialId);
        }

        public static void Open(eCardPoolType _Pool,BattleActorCtr _Ctr)
        {
            // The pool and actor reach Enter as _Arg[0] and _Arg[1].
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.DreamPopup, QUIName_Dream.MapCardsPageUICtr.ToString(),new object[] { _Pool, _Ctr });
        }
    }
}
