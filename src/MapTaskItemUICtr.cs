/*
 * Shows one map task row. Init must run first: it looks up the images, wires the info button,
 * loads the two state sprites and plays a 0.3-second scale-in from zero to the prefab's own scale.
 * ShowInfo then activates the row, stores the task, loads an icon sprite named from the task type
 * and picks the state sprite from GetIsFinsh. The button handler reads the stored task, so it
 * needs ShowInfo to have run. For HeTong tasks the click builds a local map event that offers
 * either the task's card or its equipment, and hands it to the map manager.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{

    /// <summary>
    /// 地图优惠任务UI
    /// </summary>
    public class MapTaskItemUICtr : QUIBase
    {
        private Image imgInfo;
        private Image imgState;//状态图片
        private MapTaskModel task;
        private Sprite[] sprInfo;

        /// <summary>
        /// Holds the target scale for the scale-in tween. Init overwrites the zero value with the
        /// transform's scale.
        /// </summary>
        private Vector3 localScale = Vector3.zero;

        public void Init()//初始化方法
        {
            imgInfo = GetImg("imgInfo");
            imgState = GetImg("imgFinsh");
            InitBtnHaveSound("btnInfo", BtnInfoClick);
            //问号是1 感叹号是0
            sprInfo = new Sprite[2];
            sprInfo[0] = QLoad.LoadSprite(eABType.DreamSprite, "hetong_tanhao");
            sprInfo[1] = QLoad.LoadSprite(eABType.DreamSprite, "hetong_wenHao");

            // The scale is captured before the transform is set to zero. In the other order the
            // tween would scale to zero and the row would never appear.
            localScale = transform.localScale;
            transform.localScale = Vector3.zero;
            transform.DOScale(localScale, 0.3f).SetEase(Ease.Linear);
        }

        public void ShowInfo(MapTaskModel _Task)
        {
            ShowOrHide(true);
            task = _Task;
            // For example, a type whose ToString gives HeTong loads the sprite named taskHeTong.
            string path = "task" + _Task.type.ToString();
            Sprite spr = QLoad.LoadSprite(eABType.DreamSprite, path);
            imgInfo.sprite = spr;
            imgInfo.SetNativeSize();

            // A finished task shows sprInfo[1], which is loaded from hetong_wenHao. An unfinished
            // task shows sprInfo[0].
            int index = GetIsFinsh() ? 1 : 0;
            imgState.sprite = sprInfo[index];
            imgState.SetNativeSize();
        }

        /// <summary>
        /// Only HeTong tasks can report finished. They do when the player holds the task's card or,
        /// failing that, its equipment. Every other type returns false.
        /// </summary>
        private bool GetIsFinsh()//是否完成
        {
            bool finsh = false;
            switch (task.type)
            {
                case eMapTaskType.HeTong:
                    finsh = Singleton<DreamPlayerMng>.Instance.HaveCard(task.cardId) != null;
                    if (!finsh)
                        finsh = Singleton<DreamPlayerMng>.Instance.GetEquip(task.equipId) != null;
                    break;
                
                default:
                    break;
            }
            return finsh;
        }

        public void Hide()//隐藏
        {
            ShowOrHide(false);
        }

        private void BtnInfoClick()//按钮点击打开详细信息
        {
            switch (task.type)
            {
                case eMapTaskType.HeTong:
                    MapItemData item = new MapItemData();
                    item.SetNoSendServer();
                    MapEventData data = Singleton<MapEventGenMng>.Instance.GetEvent(eMapEventType.HeTong);
                    List<MapEventSelectData> list = new List<MapEventSelectData>();
                    // A cardId of -1 marks an equipment task. In that case the offered effect is
                    // AddEquip with equipId instead of ConCard with cardId.
                    bool isCard = task.cardId != -1;
                    if (isCard)
                    {
                        list.Add(new MapEventSelectData().SetEffectType(eMapEventEffectType.ConCard, task.cardId));
                    }
                    else
                    {
                        list.Add(new MapEventSelectData().SetEffectType(eMapEventEffectType.AddEquip, task.equipId));
                    }
                    data.AddSelect(list);
                    data.SetAllSelect();
                    item.SetEventData(data);
                    MonoSingleton<DreamMapMng>.Instance.MapEventClick(item);
                    break;
                default:
                    break;
            }
        }

        private void ShowOrHide(bool _Value)//显示隐藏
        {
            gameObject.SetActive(_Value);
        }

    }

}
