/*
 * Runs a popup that lists progress rows in one of two modes, chosen by how many arguments Enter
 * gets. With a dreamland id and a team index it lists difficulty floors, and with the id alone it
 * lists tutorial steps. Opendiff and OpenTutor are the static entry points for those two argument
 * shapes. Both modes go through InsInfo, which pools the rows and sizes the parent.
 */
namespace JiangHu
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class DreamlandProgressRewardUICtr : QUIPanel
    {
        #region 字段

        private TplDreamland info;
        private Text texTitle;
        private List<ProgressGetItemUICtr> listUi;
        private GameObject goPrefab;
        private RectTransform parent;

        /// <summary>
        /// Set in Enter and read by both modes.
        /// </summary>
        private int dreamlandId;

        #endregion 字段

        #region 方法

        #region 父类方法

        public override void Init()
        {
            base.Init();
            texTitle = GetTex("texDreamland");
            listUi = new List<ProgressGetItemUICtr>();
            goPrefab = QLoad.LoadGo(eABType.GamePrefab, "DreamProgressGetItem");
            parent = GetTra("Parent") as RectTransform;
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            if (0 < _Arg.Length)
            {
                dreamlandId = (int)_Arg[0];
                info = TplDreamland.GetTpl(dreamlandId);
                // Two arguments mean difficulty mode; one argument means tutorial mode.
                if (_Arg.Length == 2)
                {
                    UpdateDiff((int)_Arg[1]);
                }
                else
                {
                    UpdateTotor();
                }
            }
        }

        #endregion 父类方法

        private void UpdateDiff(int teamId)
        {
            if (info != null)
            {
                texTitle.text = info.name;
            }
            else
            {
                texTitle.text = string.Empty;
            }

            int maxFloor = Singleton<GamePlayerMng>.Instance.GetDreamlandMaxFloor(dreamlandId);
            int nowstar = Singleton<GamePlayerMng>.Instance.GetDreamlandMaxStar(dreamlandId);
            int instLength = 0;
            bool tip = false;
            // With a max star of 3 it shows 3 rows with the tip on. With a max star of 1 and a max
            // floor of 4 it shows 3 rows with the tip off.
            if (1 < nowstar)
            {
                instLength = nowstar;
                tip = true;
            }
            else
            {
                instLength = maxFloor - 1;
            }
            InsInfo(instLength);
            for (int i = 1; i <= instLength; i++)
            {
                // Floors are numbered from 1 while rows are indexed from 0.
                listUi[i - 1].UpdateInfo(dreamlandId, teamId, i, tip);
            }
        }

        private void UpdateTotor()
        {
            texTitle.text = "试炼";
            List<TplTutorialEvent> tutorials = TplTutorialEvent.GetTpls(dreamlandId);
            int nowIndex = Singleton<GamePlayerMng>.Instance.DreamlandGetTutorialProgress(dreamlandId);
            // Shows the steps already reached plus the next one, capped at the template count:
            // progress 2 of 5 steps gives 3 rows.
            int length = Mathf.Min(nowIndex + 1, tutorials.Count);//配置长度
            InsInfo(length);
            for (int i = 0; i < length; i++)
            {
                listUi[i].UpdateInfo(i, tutorials[i]);
            }
        }

        private void InsInfo(int _Count)
        {
            int len = listUi.Count;
            if (len < _Count)
            {
                for (int i = len; i < _Count; i++)
                {
                    var ctr = Instantiate(goPrefab, parent.transform).GetComponent<ProgressGetItemUICtr>();
                    ctr.Init();
                    // The name carries the pool index, so each row is told apart by name.
                    ctr.gameObject.name = "DreamProgressGetItem" + i;
                    listUi.Add(ctr);
                }
            }
            else if (_Count < len)
            {
                for (int i = _Count; i < len; i++)
                {
                    listUi[i].HideInfo();
                }
            }
            // Uses a fixed 80 per row plus 10; 3 rows give 250.
            parent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _Count * 80 + 10);
        }

        public static void Opendiff(int _DreamId, int _TeamIndex)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.Game,
                             QUIName_Game.DreamlandProgressRewardUICtr.ToString(), _DreamId, _TeamIndex);
        }

        public static void OpenTutor(int _DreamId)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.Game,
                             QUIName_Game.DreamlandProgressRewardUICtr.ToString(), _DreamId);
        }

        #endregion 方法
    }
}
