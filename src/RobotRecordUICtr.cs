/*
 * Lists the player's stored arena replays, one row per JsonReplayModel showing the enemy name and
 * a win or loss label. The rows are clones of a hidden template. They are kept in listItem and
 * reused on every refresh. Enter redraws the rows from the player model each time the panel opens,
 * and Show opens the panel as a popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 竞技场战斗记录: 玩家的每个 JsonReplayModel 一行(对手名字, 结果)
    /// </summary>
    public class RobotRecordUICtr : QUIPanel
    {
        private Text texNone;
        private GameObject goItem;
        private List<GameObject> listItem;

        public override void Init()
        {
            base.Init();
            texNone = GetTex("texNone");
            goItem = GetGo("recordItem");
            // The template stays hidden, and only its clones are shown as rows. Each clone is
            // placed under the template's parent so it lands in the same layout.
            goItem.SetActive(false);
            listItem = new List<GameObject>();
            InitBtnHaveSound("btnClose", CloseSelf);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            UpdatePanel();
        }

        public override void UpdatePanel()
        {
            List<JsonReplayModel> replays = Singleton<GamePlayerMng>.Instance.model.Replay;
            // A null Replay list counts as zero replays. With zero replays texNone is shown and
            // every row is hidden.
            int count = replays == null ? 0 : replays.Count;
            texNone.gameObject.SetActive(count < 1);
            // The pool only grows. With 3 rows and 5 replays, two clones are added. With 5 rows
            // and 2 replays, none are added and rows 2 to 4 are hidden.
            for (int i = listItem.Count; i < count; i++)
            {
                listItem.Add(Instantiate(goItem, goItem.transform.parent));
            }
            for (int i = 0; i < listItem.Count; i++)
            {
                GameObject go = listItem[i];
                go.SetActive(i < count);
                if (i < count)
                {
                    JsonReplayModel replay = replays[i];
                    QTool.FindChildRecursive("texName", go.transform).GetComponent<Text>().text = replay.EnemyName;
                    // A WinSide of 1 shows the win text, and any other value shows the loss text.
                    QTool.FindChildRecursive("texResult", go.transform).GetComponent<Text>().text = replay.WinSide == 1 ? "胜利" : "失败";
                }
            }
        }

        public static void Show()
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.RobotPrefab, QUIName_Robot.RobotRecordUICtr.ToString());
        }
    }
}
