/*
 * Shows one weapon slot. UpdateInfo hides the slot for a null model; otherwise it shows the icon,
 * the cooldown count and a grey material when the weapon can't be used. A click opens a skill
 * description at the slot's position, with useWeapon as the use callback. useWeapon applies an
 * effect chosen by the weapon's id, then resets its cooldown and refreshes the map UI, so it needs
 * a model set by UpdateInfo first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class WeaponItemUICtr : QUIBase
    {
        private Button btnClick;
        private Image imgInfo;
        private Text texCdCool;
        private WeaponModel model;

        public void Init()//初始化方法
        {
            btnClick = GetComponent<Button>();
            imgInfo = GetImg("ImgInfo");
            texCdCool = GetTex("TexCdCool");
            QExtend.AddEventOnBtnHaveSound(btnClick, BtnClick);
        }

        public void UpdateInfo(WeaponModel _Model)
        {
            if (_Model == null)
            {
                HideInfo();
                return;
            }
            gameObject.SetActive(true);
            model = _Model;
            texCdCool.text = _Model.curCdCool.ToString();
            // Usable weapons clear the material. Unusable ones get the no-color material, which
            // greys out the icon.
            if (model.CanUse())
            {
                CanClick();
            }
            else
            {
                NoCanClick();
            }
            // The cooldown number is always written, but the text is only shown when HaveCd is
            // true.
            texCdCool.gameObject.SetActive(model.HaveCd());
            imgInfo.sprite = model.GetItemIcon();
            imgInfo.SetNativeSize();
        }

        public void HideInfo()
        {
            gameObject.SetActive(false);
        }

        private void CanClick()
        {
            imgInfo.material = null;
        }

        private void NoCanClick()
        {
            imgInfo.material = MaterialTool.GetMaterial(eCustomMaterial.Mat_NoColor);
        }

        private void BtnClick()//点击方法
        {
            SkillInfoDescUICtr.OpenInfo(model, transform.position, useWeapon);
        }

        /// <summary>
        /// These delegates are static, so every slot shares them, and each use replaces the
        /// delegate stored before.
        /// </summary>
        private static Action<string> bux;

        private static Action<string> buy;

        private void useWeapon()
        {
            // The model id is cast straight to eWeaponType. An id with no matching case, or
            // ShenHuo or PanGuan, applies no effect but still goes on to reset the cooldown.
            switch ((eWeaponType)model.GetId())
            {
                case eWeaponType.YiTian://易天剑 升级卡牌
                    bux = (string _Str) =>
                    {
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(_Str);
                    };
                    MapCardsPageUICtr.Open(eCardPageType.UpgradeLevel, bux);
                    break;
                case eWeaponType.TuRong://屠龙匕首 移除卡牌
                    buy = (string _Str) =>
                    {
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(_Str);
                    };
                    MapCardsPageUICtr.Open(eCardPageType.RemoveCard, buy);
                    break;
                case eWeaponType.DaGou://打狗棒 食物恢复饱腹度

                    MonoSingleton<DreamMapMng>.Instance.OpFoodAnim(5);
                    break;
                case eWeaponType.YuXiao://玉箫 打开宝箱事件
                    MapItemData item = new MapItemData();
                    item.SetNoSendServer();
                    MapEventData data = Singleton<MapEventGenMng>.Instance.GetEvent(eMapEventType.TreasureBox);
                    item.SetEventData(data);
                    MonoSingleton<DreamMapMng>.Instance.MapEventClick(item);
                    break;
                case eWeaponType.JinLun://金轮法王 30单位金币
                    MonoSingleton<DreamMapMng>.Instance.OpGoldAnim(30);
                    break;
                case eWeaponType.ShenHuo://神火尺

                    break;
                case eWeaponType.BaWang://霸王枪 减少任意卡牌1张cd
                    Singleton<DreamPlayerMng>.Instance.CutSkillCutCd(1);
                    break;
                case eWeaponType.XuanTie://玄铁掌 出一个随机装备
                    int effect = Singleton<MapEquipGenMng>.Instance.RangeEquip();
                    var equip = Singleton<MapEquipGenMng>.Instance.SpawnEquip(effect);
                    MonoSingleton<DreamMapMng>.Instance.AddEqupAnim(equip);
                    break;
                case eWeaponType.XiuHua://绣花针 扣除生命 饱腹度*2
                    int food = Singleton<DreamPlayerMng>.Instance.GetFood();
                    // For example, food 7 costs 14 HP. With food 0, OpCurHp gets 0 and no floating
                    // text is shown.
                    int neddFood = food * 2;
                    Singleton<DreamPlayerMng>.Instance.OpCurHp(-neddFood);
                    if (0 < neddFood)
                    {
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfoByColor(eMapEventEffectType.CurHp, neddFood, "#DF9C1BFF");
                    }
                    break;
                case eWeaponType.FengHuang://凤凰羽扇 重置武器cd
                    Singleton<DreamPlayerMng>.Instance.CutWeaponCd();
                    break;
                case eWeaponType.PanGuan://判官笔
                    break;
                case eWeaponType.JinLin://金铃 获得随机一张牌
                    int cardId = Singleton<CardLoadMng>.Instance.SpawnCardRange(true);
                    // A cardId of -1 means no card was produced, so no card is added.
                    if (cardId != -1)
                    {
                        CardModel card = Singleton<CardLoadMng>.Instance.SpawnCard(cardId);
                        MonoSingleton<DreamMapMng>.Instance.AddCardAnim(card);
                    }
                    break;
            }

            //更新武器cd状态
            model.ResetCd();
            MonoSingleton<DreamMapMng>.Instance.UpdateUIInfo();
        }
    }
}
