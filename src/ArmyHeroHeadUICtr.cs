/*
 * Shows one hero slot of an army line-up, picked out by its position index, together with a weapon
 * button. Init must run first: it caches the child objects and hides the head, the change marker
 * and the weapon button. UpdateInfo takes the whole team's hero id list, keeps a copy to exclude
 * those heroes from the picker, keeps the first id for faction filtering, and shows the hero at
 * this slot's index. A head click opens a detail popup or the hero picker and reports the outcome
 * through the delegate from SetChangeHead as (slot index, hero id), with 0 meaning removal. Weapon
 * clicks send equip or unequip requests to the server.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
    public class ArmyHeroHeadUICtr:QUIBase
    {
        private GameObject goHead;
        private Button btnWeapon;
        private GameObject goChange;
        private Image imgIcon;
        private Image imgAdd;
        private Image imgWeapon;
        private int firstId;
        private int index;
        private int heroId;
        private List<int> heroIds;
        /// <summary>
        /// Receives (slot index, hero id). It stays null until SetChangeHead runs, and while it is
        /// null head clicks do nothing.
        /// </summary>
        private Action<int, int> del;
        /// <summary>
        /// When false, the weapon button appears only if the hero already has a weapon, so it can
        /// be viewed or removed but never added.
        /// </summary>
        private bool canChangeWeapon;
        
        public void Init(int _Index, bool _Can = false)
        {
            canChangeWeapon = _Can;
            // The list is created here, so UpdateInfo called before Init would throw.
            heroIds = new List<int>();
            index = _Index;
            goHead = GetGo("goImgHead");
            btnWeapon = InitBtnHaveSound("btnWeapon", BtnWeaponClick);
            goChange = GetGo("ImgChange");
            imgIcon = GetImg("ImgIcon");
            imgWeapon = GetImg("ImgFaction");
            imgAdd = GetImg("imgAdd");

            InitBtnHaveSound("btnHead", BtnChangeClick);
            goChange.SetActive(false);
            goHead.SetActive(false);
            btnWeapon.gameObject.SetActive(false);
        }

        public void SetChangeHead(Action<int, int> _Del)
        {
            goChange.SetActive(true);
            del = _Del;
        }

        public void UpdateInfo(List<int> _List)
        {
            heroIds.Clear();
            if(0 < _List.Count)
            {
                this.firstId = _List[0];
                heroIds.AddRange(_List);
            }
            else
            {
                firstId = 0;
            }
            firstId = 0 < _List.Count ? _List[0] : 0;
            // A slot past the end of the list is empty. For example, index 2 with list [5, 7]
            // gives heroId 0, which routes to HideInfo.
            if(index < _List.Count)
            {
                heroId = _List[index];
            }
            else
            {
                heroId = 0;
            }
            if(heroId != 0)
            {
                GameHeroModel _Model = Singleton<GamePlayerMng>.Instance.GetHero(heroId);
                imgIcon.sprite = _Model.GetHeroIcon(eHeroIconType.Yuan);
                imgIcon.SetNativeSize();
                JsonWeaponModel _Weapon = _Model.GetGameWeaponModel();
                goHead.SetActive(true);
                bool _Haveweapon = _Weapon != null;
                // In change mode a hero without a weapon keeps the button only if at least one
                // weapon can be equipped, and the add marker shows on it.
                if(canChangeWeapon)
                {
                    btnWeapon.gameObject.SetActive(true);
                    if(!_Haveweapon)
                    {
                        int _Count = Singleton<GamePlayerMng>.Instance.GetAllCanEquipWeapon().Count;
                        btnWeapon.gameObject.SetActive(0 < _Count);
                    }
                    imgAdd.gameObject.SetActive(!_Haveweapon);
                }
                else
                {
                    btnWeapon.gameObject.SetActive(_Weapon != null);
                }

                imgWeapon.gameObject.SetActive(_Haveweapon);
                if(_Weapon != null)
                {
                    imgWeapon.sprite = _Weapon.GetItemIcon();
                    imgWeapon.SetNativeSize();
                }
            }
            else
            {
                HideInfo();
            }
        }

        /// <summary>
        /// Clearing heroId makes the next head click open the picker instead of the detail popup.
        /// The weapon icon and add marker are left as they were.
        /// </summary>
        private void HideInfo()
        {
            heroId = 0;
            goHead.SetActive(false);
            btnWeapon.gameObject.SetActive(false);
        }

        public int GetHeroId()
        {
            return heroId;
        }

        /// <summary>
        /// Ignores the template argument and only makes the icon visible.
        /// </summary>
        public void UpdateInfo(TplHero _Model)
        {
            imgIcon.gameObject.SetActive(true);
        }

        private void BtnChangeClick()
        {
            if(del != null)
            {
                // An empty slot goes straight to the picker. A filled slot opens the hero's
                // details with two labelled options: the first reports (index, 0) to empty the
                // slot, and the second reopens the picker.
                if(heroId == 0)
                {
                    SelectHero();
                }
                else
                {
                    GameHeroModel _Model = Singleton<GamePlayerMng>.Instance.GetHero(heroId);
                    Singleton<EquipItemUIMng>.Instance.ShowInfo(_Model).SetClickInfo("下阵", () =>
                    {
                        del(index, 0);
                    }, true, "替换", () =>
                    {
                        SelectHero();
                    }, true);
                }
            }
        }

        private void BtnWeaponClick()
        {
            // An equipped hero gets a popup offering unequip or replace. Otherwise the weapon
            // picker opens directly.
            if(Singleton<GamePlayerMng>.Instance.HeroHaveWeapon(heroId))
            {
                JsonWeaponModel _Model = Singleton<GamePlayerMng>.Instance.HeroGetWeapon(heroId);
                Singleton<EquipItemUIMng>.Instance.ShowInfo(_Model).SetClickInfo("卸下", () =>
                {
                    RequreUnquipWeapon();
                }, true, "替换", SelectWeapon, true);
            }
            else
            {
                SelectWeapon();
            }
        }

        private void SelectWeapon()
        {
            Dictionary<int, JsonWeaponModel> _Equips = Singleton<GamePlayerMng>.Instance.GetAllCanEquipWeapon();
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.GameUIPrefab, QUIName_Game.ItemSelectUICtr.ToString(), eItemSelectType.Weapon, _Equips, new Action<object>(RequreEquipWeapon));
        }

        /// <summary>
        /// The picker returns the chosen weapon as an object. A null result sends the request
        /// without calling SetWeaponId.
        /// </summary>
        private void RequreEquipWeapon(object _Info)
        {
            JsonEquipWeapon _EquipInfo = new JsonEquipWeapon(heroId);
            if(_Info != null)
            {
                JsonWeaponModel _Model = (JsonWeaponModel)_Info;
                _EquipInfo.SetWeaponId(_Model.Tid);
            }
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.EquipWeaponReq, _EquipInfo);
        }

        private void RequreUnquipWeapon()
        {
            // Sends an anonymous object whose only field is HeroId as the request payload.
            var _Info = new { HeroId = heroId };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.UnequipWeaponReq, _Info);
        }

        /// <summary>
        /// Slot 0, and any slot while the team has no leader, list every hero. Other slots list
        /// only heroes of the leader's faction, fetched with eThreeQuationType.Blue, and pass that
        /// faction to the picker with the unrestricted flag off. In every case the current team's
        /// ids go along as heroIds.
        /// </summary>
        private void SelectHero()
        {
            Dictionary<int, GameHeroModel> _Info = null;
            if(index == 0)
            {
                _Info = Singleton<GamePlayerMng>.Instance.GetHeros();
                AllHeroUICtr.ShowInfoTwo(_Info, (_Model) => {
                    del(index, _Model);
                }, true, false, eHeroFaction.None, heroIds);
            }
            else
            {
                if(firstId == 0)
                {
                    _Info = Singleton<GamePlayerMng>.Instance.GetHeros();
                    AllHeroUICtr.ShowInfoTwo(_Info, (_Model) => 
                    {
                        del(index, _Model);
                    }, true, false, eHeroFaction.None, heroIds);
                }
                else
                {
                    eHeroFaction _Faction = TplHero.GetTpl(firstId).faction;
                    _Info = Singleton<GamePlayerMng>.Instance.GetHeros(_Faction, eThreeQuationType.Blue);
                    AllHeroUICtr.ShowInfoTwo(_Info, (_Model) => {
                        del(index, _Model);
                    }, false, false, _Faction, heroIds);
                }
            }
        }
    }
}
