/*
 * Builds a popup listing an actor's buffs. For the player's actor, when a map exists, the current
 * map's affixes are listed first. Enter takes the actor as _Arg[0] and uses InsInfo to size a pool
 * of BuffDescItem rows to affixes plus buffs. It then fills the affix rows, followed by the buff
 * rows, while tracking the widest buff row. That width shifts the enemy-side popup leftward from
 * the enemy head icon. Open shows this panel as an unmasked popup and passes the actor through.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class BuffConUICtr : QUIPanel
    {
        private GameObject goPrefab;

        private RectTransform parent;

        private List<BuffDescItem> list;

        public override void Init()
        {
            base.Init();
            parent = (GetGo("parent").transform as RectTransform);
            list = new List<BuffDescItem>();
            goPrefab = QLoad.LoadGo(eABType.DreamPrefab, "buffDescItem");
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            BattleActorCtr battleActorCtr = _Arg[0] as BattleActorCtr;
            // A null actor leaves the panel empty and the row pool untouched.
            if (!(battleActorCtr == null))
            {
                List<Buff> buffs = battleActorCtr.GetBuffs(-1);
                int count = buffs.Count;
                // Affix rows are added only for the player's actor while a map exists.
                bool flag = battleActorCtr.IsUser() && MonoSingleton<DreamMapMng>.Instance.HaveMap();
                int num = count;
                int num2 = 0;
                if (flag)
                {
                    num2 = MonoSingleton<DreamMapMng>.Instance.Info.Map.GetMapAffix().Count;
                    // For example, 3 buffs and 2 affixes give 5 rows.
                    num += num2;
                }
                InsInfo(num);
                if (flag)
                {
                    Dictionary<int, TplMapAffix> mapAffix = MonoSingleton<DreamMapMng>.Instance.Info.Map.GetMapAffix();
                    // The key list gives each affix an index so it lines up with row i. Each row
                    // gets a coloured label followed by the affix description.
                    List<int> list = mapAffix.Keys.ToList();
                    string text = string.Empty;
                    for (int i = 0; i < num2; i++)
                    {
                        TplMapAffix tplMapAffix = mapAffix[list[i]];
                        text = QTool.ChangeStrColor("地图特性：", "#E28F00FF") + tplMapAffix.desc;
                        this.list[i].ShowInfo(text);
                    }
                }
                BuffDescItem buffDescItem = null;
                Buff item = null;
                int num3 = 0;
                int num4 = 0;
                for (int j = 0; j < count; j++)
                {
                    if (flag)
                    {
                        // Buff rows follow the affix rows; with 2 affixes, buff 0 goes into row 2.
                        buffDescItem = this.list[j + num2];
                    }
                    else
                    {
                        buffDescItem = this.list[j];
                    }
                    item = buffs[j];
                    num4 = buffDescItem.ShowInfo(item);
                    // Only buff rows count toward the widest width; affix rows are not measured.
                    if (num3 < num4)
                    {
                        num3 = num4;
                    }
                }
                Vector2 vector = Vector2.zero;
                RectTransform rectTransform = null;
                if (battleActorCtr.IsUser())
                {
                    rectTransform = MonoSingleton<DreamBattleMng>.Instance.UICtr.GetLeftHead();
                    // The player's popup sits 50 right of and 20 below the left head.
                    vector = Vector2.right * 50f - Vector2.up * 20f;
                }
                else
                {
                    rectTransform = MonoSingleton<DreamBattleMng>.Instance.UICtr.GetRightHead();
                    num3 += 50;
                    // The enemy's popup is moved left by the widest buff width plus 50 and down by
                    // 20. For example, a widest row of 180 shifts it 230 left.
                    vector = Vector2.left * num3 - Vector2.up * 20f;
                }
                parent.transform.position = rectTransform.position;
                // The world position is copied first, and then the offset is added in anchored
                // space.
                parent.anchoredPosition += vector;
            }
        }

        public static void Open(BattleActorCtr _Ctr)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNoMask(eABType.DreamPrefab, QUIName_Dream.BuffConUICtr.ToString(), _Ctr);
        }

        private void InsInfo(int _Count)
        {
            int count = list.Count;
            // Creates rows up to _Count or hides the surplus. Rows within _Count are not activated
            // here; their ShowInfo call does that.
            if (count < _Count)
            {
                for (int i = count; i < _Count; i++)
                {
                    BuffDescItem component = Object.Instantiate(goPrefab, parent).GetComponent<BuffDescItem>();
                    component.Init();
                    list.Add(component);
                }
            }
            else if (_Count < count)
            {
                for (int j = _Count; j < count; j++)
                {
                    list[j].Hide();
                }
            }
        }
    }
}
