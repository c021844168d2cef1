/*
 * Hosts the map equipment page, with the current hero's worn gear on the left and the bag on the
 * right. Init must run before Enter, since it finds and initialises both parts. Enter refreshes
 * the heroes, which also selects the first one, reloads the bag from the player manager and clears
 * the equipment alert. Clicking a bag item opens an info popup whose button equips or swaps gear
 * on the current hero. BtnLeftGoodUICtr offers removal of a worn item and refreshes the bag
 * afterwards.
 */
using System.Collections.Generic;

namespace JiangHu
{
    public class MapEquipPageUICtr : QUIPanel
    {
        private MapEquipPageLeftUICtr leftUICtr;
        private InventoryUICtr rightUICtr;

        public MapEquipPageUICtr()
        {
        }

        // Init
        public override void Init()
        {
            base.Init();
            this.leftUICtr = this.GetGo<MapEquipPageLeftUICtr>("Left");
            this.rightUICtr = this.GetGo<InventoryUICtr>("Right");
            this.leftUICtr.Init(this);
            this.rightUICtr.Init(new System.Action<GoodUICtr>(this.BtnRightGoodUICtr), 4);
            this.InitBtnHaveSound("BtnOther", new UnityEngine.Events.UnityAction(this.CloseSelf));
        }

        // Enter
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            this.leftUICtr.UpdateInfo();
            this.UpdateRightBag();
            Singleton<DreamPlayerMng>.Instance.CancleEquipTanHao();
        }

        public void BtnLeftGoodUICtr(GoodUICtr _Ctr)
        {
            if (_Ctr.info == null)
                return;

            EquipModel model = _Ctr.info as EquipModel;
            // The delegate captures model, so the slot that is cleared is the one belonging to the
            // item shown when the popup opened.
            Singleton<EquipItemUIMng>.Instance.ShowInfo(model).SetClickInfo("卸下", delegate ()
            {
                this.leftUICtr.DisDressEquip(model.GetPosType());
                this.UpdateRightBag();
            });
        }

        // BtnRightGoodUICtr
        private void BtnRightGoodUICtr(GoodUICtr _Ctr)
        {
            if (_Ctr.info is EquipModel)
            {
                EquipModel equip = _Ctr.info as EquipModel;
                DreamHeroModel hero = this.leftUICtr.CurHero();
                eEquipPos posType = equip.GetPosType();
                // When the slot is already taken, the swap path adds the item returned by
                // DressEquip to the bag and shows it in the clicked cell instead of reloading the
                // whole bag.
                if (hero.IsExiseEquip(posType))
                {
                    Singleton<EquipItemUIMng>.Instance.ShowInfo(equip).SetClickInfo("替换", delegate ()
                    {
                        EquipModel item = this.leftUICtr.DressEquip(equip);
                        Singleton<DreamPlayerMng>.Instance.AddEquip(item, false, false);
                        _Ctr.ShowInfo(item, -1);
                    });
                }
                else
                {
                    Singleton<EquipItemUIMng>.Instance.ShowInfo(equip).SetClickInfo("装备", delegate ()
                    {
                        this.leftUICtr.DressEquip(equip);
                        // When the slot is empty, the path removes the clicked cell and then
                        // reloads the bag from the player manager.
                        _Ctr.RemoveGood(true);
                        this.UpdateRightBag();
                    });
                }
            }
            else
            {
                Singleton<EquipItemUIMng>.Instance.ShowInfo(_Ctr.info as JsonItemModel);
            }
        }

        // UpdateRightBag
        private void UpdateRightBag()
        {
            List<JsonItemModel> bags = Singleton<DreamPlayerMng>.Instance.GetAllBag();
            this.rightUICtr.UpdateGood(bags);
        }

        #region Hotfix

        public void buc()
        {
            base.Init();
        }

        public void bud(object[] P0)
        {
            base.Enter(P0);
        }

        #endregion
    }
}
