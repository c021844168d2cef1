/*
 * A singleton front end for the shared equipment info popup. Each ShowInfo overload opens the
 * popup with its enter animation, keeps the returned EquipItemUICtr and passes the model to it. It
 * returns itself so SetClickInfo can be chained to set the buttons.
 */
using UnityEngine;
using System;

namespace JiangHu
{
    public class EquipItemUIMng : Singleton<EquipItemUIMng>
    {
        private EquipItemUIMng()
        {

        }

        EquipItemUICtr uiCtr;

        public EquipItemUIMng ShowInfo(JsonItemModel _Item)
        {
            // Re-fetched on every call, so uiCtr always refers to the popup opened most recently.
            GetUICtr();
            uiCtr.ShowInfo(_Item);
            return this;
        }
        public EquipItemUIMng ShowInfo(JsonEquipModel _Equip)
        {
            GetUICtr();
            uiCtr.ShowInfo(_Equip);
            return this;
        }
        public EquipItemUIMng ShowInfo(GameHeroModel _Model)
        {
            GetUICtr();
            uiCtr.ShowInfo(_Model);
            return this;
        }
        public EquipItemUIMng ShowInfoHero(int _HeroId)
        {
            GetUICtr();
            // Looks up the hero by id in the player's data and shows it through the hero overload.
            var hero = Singleton<GamePlayerMng>.Instance.GetHero(_HeroId);
            uiCtr.ShowInfo(hero);
            return this;
        }
        public EquipItemUIMng ShowInfo(JsonWeaponModel _Weapon)
        {
            GetUICtr();
            uiCtr.ShowInfo(_Weapon);
            return this;
        }
        public EquipItemUIMng ShowInfo(JsonMapModel _Map)
        {
            GetUICtr();
            // The map is cast to JsonItemModel, so the item overload of the panel displays it.
            uiCtr.ShowInfo((JsonItemModel)_Map);
            return this;
        }
        /// <summary>
        /// Only valid after a ShowInfo call, because uiCtr is assigned only in GetUICtr.
        /// </summary>
        public void SetClickInfo(string _BtnOneDes, Action _DelOne, bool _CloseSelf1 = true, string _BtnTwoDes = null, Action _DelTwo = null, bool _CloseSelf2 = true)
        {
            uiCtr.ShowInfo(_BtnOneDes, _DelOne, _CloseSelf1, _BtnTwoDes, _DelTwo, _CloseSelf2);
        }

        void GetUICtr()
        {
            // Uses an "as" cast, so uiCtr is null if the opened popup is not an EquipItemUICtr.
            uiCtr = MonoSingleton<QUISingleton>.Instance.OpenPopupEnterAnim(eABType.EquipCommon, QUIName_UnLessLogin.EquipItemCommonUICtr.ToString()) as EquipItemUICtr;
        }
    }

}
