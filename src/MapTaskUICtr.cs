/*
 * Lists the player's map tasks and reuses row controllers across calls. Init loads the row prefab
 * and finds the parent transform. Show fetches the task dictionary from the player, makes sure
 * enough rows exist through InsCount, then fills the rows in the dictionary's key order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


namespace JiangHu
{

    /// <summary>
    /// 地图优惠任务
    /// </summary>
    public class MapTaskUICtr : QUIBase
    {
        private DreamPlayerMng player;
        private RectTransform rectParent;
        private List<MapTaskItemUICtr> items;
        private GameObject goPrefab;

        public void Init()//初始化方法
        {
            goPrefab = QLoad.LoadGo(eABType.DreamPrefab, "mapTaskItem");
            rectParent = GetTra("taskParent") as RectTransform;
            items = new List<MapTaskItemUICtr>();
        }

        public void End()//销毁方法
        {

        }

        public void Show(DreamPlayerMng _Player)//显示方法
        {
            player = _Player;
            Dictionary<eMapTaskType, MapTaskModel> temp = player.GetAllMask();
            InsCount(temp.Count);
            var keys = temp.Keys.ToList();
            for (int i = 0; i < temp.Count; i++)
            {
                items[i].ShowInfo(temp[keys[i]]);
            }
        }

        /// <summary>
        /// Rows are only ever added or hidden, never destroyed. For example, with 3 rows and 1
        /// task, rows 1 and 2 are hidden. A hidden row comes back when ShowInfo fills it, because
        /// ShowInfo reactivates the row.
        /// </summary>
        private void InsCount(int _Count)
        {
            int curCount = items.Count;
            if (curCount < _Count)
            {
                for (int i = curCount; i < _Count; i++)
                {
                    MapTaskItemUICtr ctr = Instantiate(goPrefab, rectParent).GetComponent<MapTaskItemUICtr>();
                    ctr.Init();
                    items.Add(ctr);
                }
            }
            else if (_Count < curCount)
            {
                for (int i = _Count; i < curCount; i++)
                {
                    items[i].Hide();
                }
            }
            // The height is 80 per row plus 10, so 3 tasks give 250. The anchored position is then
            // reset to zero.
            rectParent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _Count * 80 + 10);
            rectParent.anchoredPosition = Vector2.zero;
        }
    }
}
