/*
 * Drives the left half of the equipment page: a set of hero buttons found among child objects,
 * plus a detail panel for the selected hero. Init wires each button to report its own index.
 * UpdateInfo fills the buttons from the player's hero list and then selects index 0. Equip and
 * unequip calls pass straight through to the detail panel for whichever hero was last selected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class MapEquipPageLeftUICtr : QUIBase
    {
        private MapEquipBtnUICtr[] infoCtr;
        private MapEquipHeroUICtr heroUICtr;
        private DreamHeroModel preModel;

        public MapEquipPageLeftUICtr()
        {
        }

        // Init
        public void Init(MapEquipPageUICtr _Root)
        {
            // Button order follows the hierarchy order returned by GetComponentsInChildren, and
            // that position becomes the index each button passes back to BtnClick.
            this.infoCtr = base.GetComponentsInChildren<MapEquipBtnUICtr>();
            this.heroUICtr = this.GetGo<MapEquipHeroUICtr>("Info");
            this.heroUICtr.Init(_Root);
            int i = 0;
            while (i < this.infoCtr.Length)
            {
                this.infoCtr[i].Init(i, new Action<int>(this.BtnClick));
                i++;
            }
        }

        // UpdateInfo
        public void UpdateInfo()
        {
            List<DreamHeroModel> heros = Singleton<DreamPlayerMng>.Instance.GetHeros();
            int count = heros.Count;
            // The hero count must not exceed the number of buttons, because each hero index is
            // used directly as an index into infoCtr.
            for (int i = 0; i < count; i++)
            {
                this.infoCtr[i].UpdateInfo(heros[i].GetTplHero().GetHeroIcon(eHeroIconType.Fang));
            }

            int length = this.infoCtr.Length;
            // Buttons without a hero are hidden; for example, with 3 heroes and 5 buttons, buttons
            // 3 and 4 get HideInfo.
            if (count < length)
            {
                for (int j = count; j < length; j++)
                {
                    this.infoCtr[j].HideInfo();
                }
            }
            this.BtnClick(0);
        }

        public DreamHeroModel CurHero()
        {
            return this.heroUICtr.Data;
        }

        public EquipModel DressEquip(EquipModel _Data)
        {
            return this.heroUICtr.DressEquip(_Data);
        }

        public void DisDressEquip(eEquipPos _Pos)
        {
            this.heroUICtr.DisDressEquip(_Pos);
        }

        private void SelectHeroInfo(int _Index)
        {
            DreamHeroModel hero = Singleton<DreamPlayerMng>.Instance.GetHero(_Index);
            // The panel is rebound only when the hero changed and is not null; on a null hero the
            // previous one stays shown, but its UI is refreshed either way.
            if (this.preModel != hero && hero != null)
            {
                this.heroUICtr.SetHero(hero);
                this.preModel = hero;
            }
            this.heroUICtr.UpdateHeroUIInfo();
        }

        private void BtnClick(int _Index)
        {
            this.SelectHeroInfo(_Index);
        }
    }
}
