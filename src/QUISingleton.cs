/*
 * Builds, caches and stacks a scene's UI panels. LoadAB collects prefab names by walking enum
 * values from 1 up to per-group length constants. A coroutine then instantiates them one per frame
 * into a dictionary keyed by bundle type plus name, reporting progress and then a finish callback.
 * One full-screen window is tracked in nowWindow while popups sit on a stack above it; opening a
 * window exits every popup and the old window. Init must run first, since it creates the
 * dictionary and stack and fetches the UI parent and mask prefab.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace JiangHu
{
    public class QUISingleton : MonoSingleton<QUISingleton>
    {
        public QUISingleton()
        {
            // Default flag sets: listNormal is used by OpenPopupNormal, listEnterAnim by
            // OpenPopupEnterAnim.
            listNormal = new List<ePopupType>() { ePopupType.EnterAnim, ePopupType.CloseUpdate};
            listEnterAnim = new List<ePopupType>() { ePopupType.EnterAnim };
            // Panel names that GetScale rescales on iPhone 4 screens; any other name keeps scale
            // 1.
            cutScales = new List<string>() { QUIName_Game.GameArmyUICtr.ToString(), QUIName_Game.GamePageUICtr.ToString(),
                                                QUIName_Game.AchieveUICtr.ToString(), QUIName_Game.EmailUICtr.ToString(),
                                                QUIName_Game.GameVipUICtr.ToString(), QUIName_Game.TopupUICtr.ToString(),
                                                QUIName_Game.GameShiBeiUICtr.ToString(), QUIName_Game.TaskUICtr.ToString(),
                                                QUIName_Game.ShopUICtr.ToString(), QUIName_Game.GameWeaponUICtr.ToString(),
                                                QUIName_Game.DreamModelSelectUICtr.ToString(), QUIName_Dream.MapEquipPageUICtr.ToString()};
        }

        /// <summary>
        /// Every instantiated panel, keyed by TranKey(type, name); entries stay until ClearAllGo.
        /// </summary>
        Dictionary<string, QUIPanel> dicAllPanel;
        QUIPanel nowWindow;
        /// <summary>
        /// Open popups, with the last one shown on top; nowWindow sits beneath all of them and is
        /// never on this stack.
        /// </summary>
        Stack<QUIPanel> stackAllPopup;
        Transform uiParent;
        GameObject maskPrefab;
        /// <summary>
        /// The running IeLoadUIPrefab coroutine, or null once it finishes; LoadAB and ClearAllGo
        /// stop it first.
        /// </summary>
        Coroutine cor;
        //公用弹窗类型
        List<ePopupType> listNormal;
        List<ePopupType> listEnterAnim;
        //加载进度
        Action<float> delProgress;
        /// <summary>
        /// Read by IeLoadUIPrefab. They are set only through LoadABProgrss and never cleared, so a
        /// later plain LoadAB reports to the same callbacks.
        /// </summary>
        Action delFinsh;

        List<string> cutScales;

        public void Init()
        {
            dicAllPanel = new Dictionary<string, QUIPanel>();
            stackAllPopup = new Stack<QUIPanel>();
            uiParent = QTool.GetUIParent();//场景中，用于改变窗口层次
            maskPrefab = QLoad.LoadGo(eABType.CommonPrefab, "QMask");
        }

        /// <summary>
        /// 加载全部界面
        /// </summary>
        public void LoadAB(eSceneType _Type)
        {
            // Stopping an earlier load keeps two coroutines from filling dicAllPanel and firing
            // the callbacks at once; panels already created stay cached.
            if (cor != null) StopCoroutine(cor);

            List<LoadUIHelp> listHelps = new List<LoadUIHelp>();
            LoadUIHelp curHelp = new LoadUIHelp();
            eABType curType = eABType.None; string curName = string.Empty;
            switch (_Type)
            {
                case eSceneType.Game:
                    //加载Game
                    curType = eABType.GamePrefab;
                    // The loop skips value 0 and runs 1 through GameLength inclusive, e.g. five
                    // entries when GameLength is 5.
                    for (int i = 1; i <= (int)QUIName.GameLength; ++i)
                    {
                        QUIName_Game game = (QUIName_Game)i;
                        curName = game.ToString();
                        curHelp = new LoadUIHelp(curType, curName);
                        listHelps.Add(curHelp);
                    }
                    //加载Game可能用到的Dream
                    listHelps.AddRange(GetDreamAndGameHelps());
                    // Game pulls in both shared groups; Dream and Draw add only DreamAndGame, and
                    // Robot only RobotAndGame.
                    listHelps.AddRange(GetRobotAndGameHelps());
                    break;
                case eSceneType.Dream:
                    //加载Dream
                    curType = eABType.DreamPrefab;
                    for (int i = 1; i <= (int)QUIName.DreamLength; ++i)
                    {
                        QUIName_Dream dream = (QUIName_Dream)i;
                        curName = dream.ToString();
                        curHelp = new LoadUIHelp(curType, curName);
                        listHelps.Add(curHelp);
                    }
                    //加载Dream可能用到的Game
                    listHelps.AddRange(GetDreamAndGameHelps());
                    break;
                case eSceneType.Robot:
                    //加载Robot
                    curType = eABType.RobotPrefab;
                    for (int i = 1; i <= (int)QUIName.RobotLength; ++i)
                    {
                        QUIName_Robot game = (QUIName_Robot)i;
                        curName = game.ToString();
                        curHelp = new LoadUIHelp(curType, curName);
                        listHelps.Add(curHelp);
                    }
                    //加载Robot可能用到的Game
                    listHelps.AddRange(GetRobotAndGameHelps());
                    break;
                case eSceneType.Draw:
                    //加载Draw
                    curType = eABType.DrawPrefab;
                    for (int i = 1; i <= (int)QUIName.DrawLength; ++i)
                    {
                        QUIName_Draw dream = (QUIName_Draw)i;
                        curName = dream.ToString();
                        curHelp = new LoadUIHelp(curType, curName);
                        listHelps.Add(curHelp);
                    }
                    listHelps.AddRange(GetDreamAndGameHelps());
                    break;
            }
            // Login matches no case, so it loads only the Common group; every other scene also
            // gets the UnlessLogin group.
            if (_Type != eSceneType.Login) listHelps.AddRange(GetUnLessLogin());
            //加载Common
            listHelps.AddRange(GetCommonn());

            // With an empty list no coroutine starts and the finish callback is not called.
            if (0 < listHelps.Count) cor = StartCoroutine(IeLoadUIPrefab(listHelps));
        }

        /// <summary>
        /// The four group builders share one shape: one LoadUIHelp per enum value from 1 to the
        /// group's length constant, tagged with that group's bundle type.
        /// </summary>
        List<LoadUIHelp> GetRobotAndGameHelps()
        {
            eABType curType = eABType.RobotAndGamePrefab;
            string curName = string.Empty;
            LoadUIHelp curHelp = new LoadUIHelp();
            List<LoadUIHelp> listHelps = new List<LoadUIHelp>();
            for (int i = 1; i <= (int)QUIName.RobotandGameLength; ++i)
            {
                QUIName_RobotAndGame game = (QUIName_RobotAndGame)i;
                curName = game.ToString();
                curHelp = new LoadUIHelp(curType, curName);
                listHelps.Add(curHelp);
            }
            return listHelps;
        }

        List<LoadUIHelp> GetCommonn()
        {
            eABType curType = eABType.CommonPrefab;
            string curName = string.Empty;
            LoadUIHelp curHelp = new LoadUIHelp();
            List<LoadUIHelp> listHelps = new List<LoadUIHelp>();
            for (int i = 1; i <= (int)QUIName.CommonLength; ++i)
            {
                QUIName_Common game = (QUIName_Common)i;
                curName = game.ToString();
                curHelp = new LoadUIHelp(curType, curName);
                listHelps.Add(curHelp);
            }
            return listHelps;
        }

        List<LoadUIHelp> GetUnLessLogin()
        {
            eABType curType = eABType.UnlessLoginPrefab;
            string curName = string.Empty;
            LoadUIHelp curHelp = new LoadUIHelp();
            List<LoadUIHelp> listHelps = new List<LoadUIHelp>();
            for (int i = 1; i <= (int)QUIName.UnlessLoginLength; ++i)
            {
                QUIName_UnLessLogin game = (QUIName_UnLessLogin)i;
                curName = game.ToString();
                curHelp = new LoadUIHelp(curType, curName);
                listHelps.Add(curHelp);
            }
            return listHelps;
        }

        List<LoadUIHelp> GetDreamAndGameHelps()
        {
            eABType curType = eABType.DreamAndGamePrefab;
            string curName = string.Empty;
            LoadUIHelp curHelp = new LoadUIHelp();
            List<LoadUIHelp> listHelps = new List<LoadUIHelp>();
            for (int i = 1; i <= (int)QUIName.DreamandGameLength; ++i)
            {
                QUIName_DreamAndGame game = (QUIName_DreamAndGame)i;
                curName = game.ToString();
                curHelp = new LoadUIHelp(curType, curName);
                listHelps.Add(curHelp);
            }
            return listHelps;
        }

        public void LoadABProgrss(eSceneType _Type, Action<float> _Progress, Action _DelFinsh)
        {
            // Stored before LoadAB so the coroutine it starts sees these callbacks.
            delProgress = _Progress;
            delFinsh = _DelFinsh;
            LoadAB(_Type);
        }

        public void ClearAllGo()
        {
            if (cor != null) StopCoroutine(cor);
            // stackAllPopup is null only before Init, so this check also guards dicAllPanel; each
            // panel's Clear runs before the dictionary drops it.
            if (stackAllPopup != null)
            {
                nowWindow = null;
                stackAllPopup.Clear();
                List<string> keys = dicAllPanel.Keys.ToList();
                for (int i = 0; i < keys.Count; ++i)
                {
                    dicAllPanel[keys[i]].Clear();
                }
                dicAllPanel.Clear();
            }
        }

        #region 公用

        /// <summary>
        /// Returns the panel for (type, name) and leaves it on top of the popup stack. If it is
        /// already stacked, the panels above it are popped to a side stack and pushed back in the
        /// same order. For example, stack C, B, A (top first) with A requested becomes A, C, B.
        /// Otherwise the panel comes from TryGetUI. When the prefab cannot be loaded, it returns
        /// null and pushes nothing.
        /// </summary>
        QUIPanel selfShowPopupPanel(eABType _Type, string _Name)
        {
            bool isSame = false;
            foreach (QUIPanel info in stackAllPopup)
            {
                if (info.Same(_Type, _Name))
                {
                    isSame = true;
                    break;
                }
            }
            QUIPanel tempCur = null;
            if (isSame)
            {
                Stack<QUIPanel> tempList = new Stack<QUIPanel>();
                tempCur = stackAllPopup.Peek();
                do
                {
                    tempCur = stackAllPopup.Pop();
                    if (!tempCur.Same(_Type, _Name)) tempList.Push(tempCur);
                } while (!tempCur.Same(_Type, _Name));
                while (0 < tempList.Count)
                {
                    stackAllPopup.Push(tempList.Pop());
                }
            }
            else
            {
                tempCur = TryGetUI(_Type, _Name);
            }
            if (tempCur != null) stackAllPopup.Push(tempCur);
            return tempCur;
        }

        private string TranKey(eABType _Type, string _Name)
        {
            // Dictionary key: the bundle type's enum name followed directly by the panel name.
            return _Type.ToString() + _Name;
        }

        /// <summary>
        /// A cached panel is returned as is. A new one is instantiated once, scaled, parented,
        /// cached, and then Init and SetABInfo run. Returns null with a warning when the prefab is
        /// not found.
        /// </summary>
        QUIPanel TryGetUI(eABType _Type, string _Name)
        {
            QUIPanel panel = null;
            string key = TranKey(_Type, _Name);
            if (dicAllPanel.ContainsKey(key))
            {
                panel = dicAllPanel[key];
            }
            else
            {
                GameObject tempGo = QLoad.LoadGo(_Type, _Name.ToString());
                if (tempGo != null)
                {
                    panel = Instantiate(tempGo).GetComponent<QUIPanel>();
                    if (panel == null) Debug.Log(_Name);
                    panel.transform.localScale = Vector3.one * GetScale(_Name);
                    // Passing false keeps the prefab's local layout under uiParent instead of
                    // preserving world position.
                    panel.transform.SetParent(uiParent, false);
                    dicAllPanel.Add(key, panel);
                    panel.Init();
                    panel.SetABInfo(_Type, _Name);
                }
                else
                {
                    Debug.LogWarning("PanelPath里面找不到: " + key);
                }
            }
            return panel;
        }

        /// <summary>
        /// Fits the design width to the current aspect: scale = (width / height × design.y) /
        /// design.x. With a 750×1334 reference on a 640×960 screen, 0.667 × 1334 ≈ 889, and 889 /
        /// 750 gives about 1.19. Every other case returns 1.
        /// </summary>
        float GetScale(string _Name)
        {
            float scale = 1f;
            if (QApp.IsIPhone4())
            {
                if (cutScales.Contains(_Name))
                {
                    Vector2 design = QTool.GetRootScaler().referenceResolution;
                    float curWidth = Screen.width;
                    float curHigh = Screen.height;
                    float curRatio = curWidth / curHigh;
                    float curY = curRatio * design.y;
                    scale = curY / design.x;
                }
            }
            return scale;
        }

        /// <summary>
        /// 窗口打开动画
        /// </summary>
        void EnterAnim(QUIPanel _Panel)
        {
            // Grows the panel from 1% scale to 110% of its current scale in 0.25 s, then eases
            // back in 0.15 s, and calls AnimEnd after the 0.4 s sequence.
            var tra = _Panel.transform;
            // Captured before shrinking, so the end value keeps any GetScale factor.
            var curScale = tra.localScale;
            tra.localScale = Vector3.one * 0.01f;
            var sequence = DOTween.Sequence();
            var tweenScale1 = tra.DOScale(curScale * 1.1f, 0.25f).SetEase(Ease.OutCirc);
            var tweenScale2 = tra.DOScale(curScale, 0.15f).SetEase(Ease.Linear);
            sequence.Append(tweenScale1);
            sequence.Append(tweenScale2);
            sequence.OnComplete(() =>
            {
                _Panel.AnimEnd();
            });
        }
        #endregion

        public QMaskInfo InsOneMask()
        {
            // Each call creates a new mask under uiParent; nothing here caches or reuses it.
            GameObject go = Instantiate(maskPrefab, uiParent);
            QMaskInfo info = go.AddComponent<QMaskInfo>();
            info.Init();
            return info;
        }

        #region Window

        public QUIPanel OpenWindow(eABType _Type, string _Name, params object[] _Arg)
        {
            // The panel is fetched before anything exits. Every popup is then popped and exited,
            // top first, and the current window exits before the new one enters. Reopening the
            // current window therefore exits and re-enters it.
            QUIPanel newPanel = TryGetUI(_Type, _Name);
            int count = stackAllPopup.Count;
            QUIPanel tempCur = null;
            if (0 < count)
            {
                while (0 < stackAllPopup.Count)
                {
                    tempCur = stackAllPopup.Pop();
                    tempCur.Exit();
                }
            }
            if (nowWindow != null) nowWindow.Exit();
            newPanel.Enter(_Arg);
            nowWindow = newPanel;
            return newPanel;
        }
        #endregion

        #region Pop
        public QUIPanel OpenPopupNormal(eABType _Type, string _Name, params object[] _Arg)
        {
            return OpenPopup(_Type, _Name, listNormal, _Arg);
        }

        public QUIPanel OpenPopupNoMask(eABType _Type, string _Name, params object[] _Arg)
        {
            return OpenPopup(_Type, _Name, ePopupType.NoMask, _Arg);
        }

        public QUIPanel OpenPopupEnterAnim(eABType _Type, string _Name, params object[] _Arg)
        {
            return OpenPopup(_Type, _Name, listEnterAnim, _Arg);
        }

        public QUIPanel OpenPopup(eABType _Type, string _Name, ePopupType _PopupType = ePopupType.None, params object[] _Arg)
        {
            // Wraps the single flag in a list; the default None passes a list holding only None.
            return OpenPopup(_Type, _Name, new List<ePopupType>() { _PopupType }, _Arg);
        }

        public QUIPanel OpenPopup(eABType _Type, string _Name, List<ePopupType> _PopupType, params object[] _Arg)
        {
            // The panel is already on top of the stack when Enter runs, so GetCurTopPanel returns
            // it during Enter.
            QUIPanel curPanel = selfShowPopupPanel(_Type, _Name);
            if (curPanel == null) return null;
            //设置关闭类型
            curPanel.SetPanelType(_PopupType);
            curPanel.Enter(_Arg);
            // The scale tween starts after Enter, overriding the panel's scale from its current
            // value.
            if (_PopupType.Contains(ePopupType.EnterAnim)) EnterAnim(curPanel);

            return curPanel;
        }

        /// <summary>
        /// 关闭弹出窗口
        /// </summary>
        public void ClosePopupPanel(bool _Update = false)
        {
            QUIPanel panel = null;
            // Pops and exits the top popup. With _Update, the panel now exposed is asked to
            // refresh: the next popup, or nowWindow when none remain.
            if (0 < stackAllPopup.Count)
            {
                panel = stackAllPopup.Pop();
                panel.Exit();
                if (_Update)
                {
                    if (0 < stackAllPopup.Count)
                    {
                        stackAllPopup.Peek().UpdatePanel();
                    }
                    else
                    {
                        nowWindow.UpdatePanel();
                    }
                }
            }
            else
            {
                Debug.LogWarning("确定还有弹窗吗？");
            }
        }

        public void ClosePopupPanel(eABType _Type, string _Name, bool _Update = false)
        {
            QUIPanel panel = null;
            if (0 < stackAllPopup.Count)
            {
                // Acts only when the named panel is the top popup. A matching panel lower in the
                // stack, or a different top, is left alone without a warning.
                if (stackAllPopup.Peek().Same(_Type, _Name))
                {
                    panel = stackAllPopup.Pop();
                    panel.Exit();
                    if (_Update)
                    {
                        if (0 < stackAllPopup.Count)
                        {
                            stackAllPopup.Peek().UpdatePanel();
                        }
                        else
                        {
                            nowWindow.UpdatePanel();
                        }
                    }
                }
            }
            else
            {
                Debug.LogWarning("确定还有弹窗吗？");
            }
        }
        #endregion

        /// <summary>
        /// 获取界面
        /// </summary>
        public QUIPanel GetCurTopPanel()
        {
            // Falls back to the window when no popup is open, which is null before any OpenWindow.
            if (stackAllPopup.Count < 1) return nowWindow;
            return stackAllPopup.Peek();
        }

        /// <summary>
        /// One prefab to load: its bundle type and panel name.
        /// </summary>
        public struct LoadUIHelp
        {
            public eABType type;
            public string name;
            public LoadUIHelp(eABType _Type, string _Name) { type = _Type; name = _Name; }
        }
        IEnumerator IeLoadUIPrefab(List<LoadUIHelp> helps)
        {
            string key = string.Empty;
            bool contains = false;
            int max = helps.Count;
            float curValue = 0f;
            int index = 0;
            LoadUIHelp help;
            QUIPanel panel;
            while (index < max)
            {
                help = helps[index];
                key = TranKey(help.type, help.name);
                // Checked before TryGetUI creates the panel, so only panels instantiated in this
                // pass are hidden; already cached ones keep their state.
                contains = dicAllPanel.ContainsKey(key);
                panel = TryGetUI(help.type, help.name);
                if (panel != null)
                {
                    // Reported before the item counts, so values run from 0 to (max-1)/max. With
                    // four items that is 0, 0.25, 0.5 and 0.75; 1 is never sent.
                    curValue = (float)index / (float)max;
                    if (delProgress != null) delProgress(curValue);
                    if (!contains) panel.BaseShowOrHide(false);
                }
                else break;
                // Creates one panel per frame, spreading instantiation cost across frames.
                yield return 0;
                ++index;
            }
            yield return new WaitForSeconds(0.1f);
            if (delFinsh != null) delFinsh();
            // Cleared so later LoadAB or ClearAllGo calls do not stop a finished coroutine.
            cor = null;
        }
    }
}
