/*
 * Drives one hero slot of a stele study entry. The slot shows a hero icon on a quality background,
 * and a click opens either the hero picker or an info view with two actions. The owning entry
 * passes in two callbacks through Init: one validates and places a chosen hero, the other drops a
 * hero from its selection. A heroId of 0 marks an empty slot, and clicks do nothing unless
 * SetSteleState was last given 1.
 */
namespace JiangHu
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class ShiBeiHeroItem : QUIBase
    {
        private Image imgHero;
        private GameObject goHero;
        private GameObject goAdd;
        private int state;

        private int heroId;

        /// <summary>
        /// Returns true only when the owner accepted the hero, in which case the owner has already
        /// shown it in this slot.
        /// </summary>
        private Func<ShiBeiHeroItem, int, bool> delAdd;
        private Action<int> delRemove;
        private Button btnChange;
        public ShiBeiHeroItem()
        {
        }

        /// <summary>
        /// Must run before any other call, because it looks up the child objects that the other
        /// methods use; it leaves the slot empty.
        /// </summary>
        public void Init(Func<ShiBeiHeroItem, int, bool> _Del, Action<int> _DelRemove)
        {
            this.delAdd = _Del;
            this.delRemove = _DelRemove;
            this.btnChange = this.InitBtnHaveSound("imgBg", new UnityEngine.Events.UnityAction(this.BtnAddClick));
            this.imgHero = this.GetImg("ImgHeroInfo");
            this.goHero = this.GetGo("goHero");
            this.goAdd = this.GetGo("goAdd");
            this.HideInfo();
        }

        public void SetSteleState(int _State)
        {
            this.state = _State;
            this.goAdd.SetActive(this.state == 1);
        }

        public void ShowInfo(int _ModelId)
        {
            this.goHero.SetActive(true);
            this.heroId = _ModelId;
            TplHero item = TplHero.GetTpl(this.heroId);
            this.imgHero.sprite = item.GetHeroIcon();
            this.btnChange.image.sprite = SpriteGetTool.GetFiveQuaBgSpr(item.GetBgIndex());
            
        }

        public void HideInfo()
        {
            this.heroId = 0;
            this.goHero.SetActive(false);
        }

        private void BtnAddClick()
        {
            if (this.state == 1)
            {
                if (this.heroId == 0)
                {
                    this.SelectHero();
                }
                else
                {
                    // The first action clears the slot and tells the owner; the second reopens the
                    // picker so the hero can be swapped.
                    Singleton<EquipItemUIMng>.Instance.ShowInfoHero(this.heroId).SetClickInfo("取消", () =>
                    {
                        this.delRemove.Invoke(this.heroId);
                        this.HideInfo();
                    }, true, "替换", this.SelectHero, true);
                }
            }
        }

        private void SelectHero()
        {
            var fGamePlayerHeroInfo = Singleton<GamePlayerMng>.Instance.GetHeros();
            AllHeroUICtr.ShowInfoOne(fGamePlayerHeroInfo, delegate(int hero)
            {
                // The old hero is released first so it does not block the new choice; if the owner
                // rejects the new hero, the old one is offered back so the slot keeps its hero.
                int oldHero = this.heroId;
                if (oldHero != 0)
                {
                    this.delRemove.Invoke(oldHero);
                }
                if (!delAdd.Invoke(this, hero) && oldHero != 0)
                {
                    delAdd.Invoke(this, oldHero);
                }
            }, false, false,true,ShiBeiStudyUICtr.GetStudyingHero());
        }
    }
}
