/*
 * A popup panel that lists heroes in rows of six under faction tabs and reports the chosen hero to
 * a caller. Callers open it through ShowInfoOne or ShowInfoTwo, which pack seven arguments that
 * Enter unpacks in a fixed order before it selects a tab. BtnHeroType swaps the tab sprites,
 * counts the heroes and passes the id list to UpdateHeroInfo, which reuses and places the row
 * objects. Clicking an owned hero hands its id to the stored callback; clicking an unowned one may
 * send a star-upgrade request, whose reply UpgradeHeroStarRes handles. Init must run before Enter
 * because it loads sprites, finds the UI nodes and registers the network handler that End removes.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class AllHeroUICtr : QUIPanel
    {
        private GameObject goShow;
        private Text texDesc;
        private Text texHeroCount;
        private Image imgHeroType;
        private Image img1;
        private Image img2;
        private Image img3;
        private Image img4;
        private Image img5;
        private Image img1Red;
        private Image img2Red;
        private Image img3Red;
        private Image img4Red;
        private Image imgVersion1;
        private Image imgVersion2;
        private Image imgVersion3;
        private Image imgVersion4;
        private Image imgVersion5;
        private RectTransform parent;
        private List<HeroItems> listUI;
        private GameObject prefab;
        /// <summary>
        /// Height of one row in layout units, used both for each row's y offset and for the total
        /// content height.
        /// </summary>
        private int rowLength = 215;
        /// <summary>
        /// Number of heroes per row; UpdateHeroInfo splits the id list into chunks of this size.
        /// </summary>
        private int oneRowLength = 6;
        /// <summary>
        /// Receives the model id of a clicked owned hero; may be null, in which case nothing is
        /// reported.
        /// </summary>
        private Action<int> del;
        private bool isShow;
        private bool showRedPoint;
        private Dictionary<int, GameHeroModel> dicHeros;
        /// <summary>
        /// Holds three sprites per faction: index 0 is the unselected tab, index 1 the selected tab
        /// and index 2 the title.
        /// </summary>
        private Dictionary<eHeroFaction, Sprite[]> dicSprWordBgInfo;

        /// <summary>
        /// Background sprites keyed by item background type and quation type, passed to every
        /// HeroItems row.
        /// </summary>
        private Dictionary<eHeroItemBgType, Dictionary<eThreeQuationType, Sprite>> dicItemBgInfo;

        private GameObject goType1;

        private GameObject goType2;
        private GameObject goNormal;
        private GameObject goVersion;
        private Image imgType;
        /// <summary>
        /// Ids for which HaveColor returns false; null means every id returns true.
        /// </summary>
        private List<int> noClicks;
        private bool closeSelf;
        /// <summary>
        /// None shows the full tab bar; any other value locks the panel to that faction's tab.
        /// </summary>
        private eHeroFaction faction = eHeroFaction.None;

        /// <summary>
        /// The last clicked HeroItem, refreshed when a star-upgrade reply arrives.
        /// </summary>
        private HeroItem item;
        /// <summary>
        /// The selected tab image in the normal and version layouts, plus its faction; these let a
        /// later Enter restore the same tab.
        /// </summary>
        private Image preImg;
        private Image preVersionImg;
        private eHeroFaction preType;

        public override void Init()
        {
            base.Init();
            InitSomeInfo();

            goType1 = GetGo("type1");
            goType2 = GetGo("type2");
            imgType = GetImg("ImgType1");

            // Sprite names join the two enum names, so this loads nine sprites for values 1 to 3
            // of each enum.
            dicItemBgInfo = new Dictionary<eHeroItemBgType, Dictionary<eThreeQuationType, Sprite>>();
            Sprite spr = null;
            for (int i = 1; i < 4; i++)
            {
                eHeroItemBgType type = (eHeroItemBgType)i;
                dicItemBgInfo.Add(type, new Dictionary<eThreeQuationType, Sprite>());
                for (int j = 1; j < 4; j++)
                {
                    eThreeQuationType item = (eThreeQuationType)j;
                    spr = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, type.ToString() + item.ToString());
                    dicItemBgInfo[type].Add(item, spr);
                }
            }
            // Adds one extra Default entry under zhu, which works only if zhu is among the values
            // 1 to 3 added above; otherwise the indexer throws.
            spr = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, "zhuBg");
            dicItemBgInfo[eHeroItemBgType.zhu].Add(eThreeQuationType.Default, spr);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.UpgradeHeroStarRes, new Action<JToken>(UpgradeHeroStarRes));
        }

        protected override void End()
        {
            base.End();
            dicItemBgInfo.Clear();
            // The removal uses a new delegate for the same method and instance, and delegate
            // equality matches it to the one added in Init.
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.UpgradeHeroStarRes, new Action<JToken>(UpgradeHeroStarRes));
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // Arguments are read only when some were passed; with an empty array the panel keeps
            // its previous state. The order must match the arrays built in ShowInfoOne and
            // ShowInfoTwo. Indexes 1 and 5 use as and become null on a wrong type, while the bool
            // and faction casts throw.
            if (0 < _Arg.Length)
            {
                dicHeros = (Dictionary<int, GameHeroModel>)_Arg[0];
                del = _Arg[1] as Action<int>;
                isShow = (bool)_Arg[2];
                showRedPoint = (bool)_Arg[3];
                faction = (eHeroFaction)_Arg[4];
                noClicks = _Arg[5] as List<int>;
                closeSelf = (bool)_Arg[6];
                texDesc.gameObject.SetActive(!isShow);
                goShow.SetActive(isShow);
                goType1.SetActive(faction == eHeroFaction.None);
                goType2.SetActive(faction != eHeroFaction.None);
                if (faction != eHeroFaction.None)
                {
                    imgType.sprite = dicSprWordBgInfo[faction][1];
                }
                // The list is rebuilt before UpdatePanel runs, so UpdateRedPoint iterates rows
                // that are already current.
                UpdateFactionInfo();
                UpdatePanel();
            }
        }

        public override void UpdatePanel()
        {
            base.UpdatePanel();
            UpdateRedPoint();
        }

        public override void Exit()
        {
            // Rows are hidden but kept in listUI so the next Enter can reuse them.
            ClearGood();
            noClicks = null;
            base.Exit();
        }

        private void UpdateFactionInfo()
        {
            if (faction == eHeroFaction.None)
            {
                // On the first open there is no previous tab, so All is selected; later opens
                // restore the last tab chosen.
                if (preImg == null)
                {
                    Btn5();
                }
                else
                {
                    BtnHeroType(preType, preImg, preVersionImg);
                }
            }
            else
            {
                // Any faction without a case here, such as All, leaves the hero list as it was.
                switch (faction)
                {
                    case eHeroFaction.HaoXia:
                        Btn1();
                        break;

                    case eHeroFaction.CiKe:
                        Btn2();
                        break;

                    case eHeroFaction.YouXia:
                        Btn3();
                        break;

                    case eHeroFaction.QiZong:
                        Btn4();
                        break;
                }
            }
        }

        private void UpdateHeroInfo(List<int> _List)
        {
            int lengthUI = listUI.Count;
            int lengthList = _List.Count;
            // Ceiling division: 13 ids with 6 per row give (13 + 5) / 6 = 3 rows, and an empty
            // list gives 0.
            int count = (lengthList + oneRowLength - 1) / oneRowLength;
            // Row objects are pooled: missing rows are created and wired once, and surplus rows
            // are hidden, not destroyed.
            if (lengthUI < count)
            {
                for (int i = lengthUI; i < count; i++)
                {
                    GameObject go = GameObject.Instantiate(prefab, parent);
                    HeroItems item = go.GetComponent<HeroItems>();
                    item.Init(oneRowLength, dicItemBgInfo, HaveColor, ShowRed);
                    item.SetClick(BtnHeroClick);

                    listUI.Add(item);
                }
            }
            else if (count < lengthUI)
            {
                for (int i = count; i < lengthUI; i++)
                {
                    listUI[i].HideInfo();
                }
            }

            List<int> data = null;
            for (int i = 0; i < count; i++)
            {
                data = new List<int>();
                for (int j = 0; j < oneRowLength; j++)
                {
                    int id = j + i * oneRowLength;
                    // The last row stops early; with 13 ids, row 2 gets only index 12.
                    if (id < _List.Count)
                    {
                        data.Add(_List[id]);
                    }
                    else
                    {
                        break;
                    }
                }
                var heroItem = listUI[i];
                var heroItemRectTransform = heroItem.transform as RectTransform;
                var heroPos = heroItemRectTransform.anchoredPosition;
                // Row i sits at y = -215 * i - 110, so row 2 lands at -540, with x fixed at 8.
                heroPos.y = -rowLength * i - 110;
                heroPos.x = +8;
                heroItemRectTransform.anchoredPosition = heroPos;
                heroItem.UpdateInfo(data);
                // Each row in turn moves to the front of the hierarchy, so the final sibling order
                // is reversed.
                heroItem.transform.SetAsFirstSibling();
            }
            // Resets the scroll position and sets the content height to 215 per row, for example
            // 645 for 3 rows, then forces a layout rebuild.
            parent.localPosition = Vector3.zero;
            parent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rowLength * count);
            QExtend.ForceRebuildLayoutImmediate(parent);
        }

        /// <summary>
        /// Given to each row to decide whether an id appears active; it returns false only for ids
        /// listed in noClicks.
        /// </summary>
        public bool HaveColor(int _Id)
        {
            if (noClicks != null && noClicks.Contains(_Id))
            {
                return false;
            }
            return true;
        }

        private void ClearGood()
        {
            for (int i = 0; i < listUI.Count; i++)
            {
                listUI[i].HideInfo();
            }
        }

        private void InitSomeInfo()
        {
            prefab = QLoad.LoadGo(eABType.GamePrefab, "HeroItems");
            parent = GetGo("peopleParent").GetComponent<RectTransform>();
            listUI = new List<HeroItems>();

            this.goShow = GetGo("goHeroInfo");
            this.texDesc = GetTex("TexDesc");
            this.texHeroCount = GetTex("texHeroCount");
            this.imgHeroType = GetImg("imgHeroType");
            this.img1 = GetImg("Img1");
            this.img2 = GetImg("Img2");
            this.img3 = GetImg("Img3");
            this.img4 = GetImg("Img4");
            this.img5 = GetImg("Img5");
            this.img1Red = GetImg("img1RedPoint");
            this.img2Red = GetImg("img2RedPoint");
            this.img3Red = GetImg("img3RedPoint");
            this.img4Red = GetImg("img4RedPoint");
            imgVersion1 = GetImg("ImgVersion1");
            imgVersion2 = GetImg("ImgVersion2");
            imgVersion3 = GetImg("ImgVersion3");
            imgVersion4 = GetImg("ImgVersion4");
            imgVersion5 = GetImg("ImgVersion5");

            InitBtnHaveSound("btn1", Btn1);
            InitBtnHaveSound("btn2", Btn2);
            InitBtnHaveSound("btn3", Btn3);
            InitBtnHaveSound("btn4", Btn4);
            InitBtnHaveSound("btn5", Btn5);

            dicSprWordBgInfo = new Dictionary<eHeroFaction, Sprite[]>();
            // Tab sprites are loaded for faction values 1 to 5, and Enter and BtnHeroType index
            // this dictionary directly, so a faction outside that range throws.
            for (int i = 1; i < 6; i++)
            {
                eHeroFaction faction = (eHeroFaction)i;
                Sprite[] sprs = new Sprite[3];
                sprs[0] = QLoad.LoadSprite(eABType.RobotAndGameSprite, "select" + faction.ToString() + "normal");
                sprs[1] = QLoad.LoadSprite(eABType.RobotAndGameSprite, "select" + faction.ToString() + "press");
                sprs[2] = QLoad.LoadSprite(eABType.RobotAndGameSprite, "select" + faction.ToString() + "title");
                dicSprWordBgInfo.Add(faction, sprs);
            }
            goNormal = GetGo("normal");
            goVersion = GetGo("version");
            // Only one tab layout is active, chosen by game type. The version layout has three
            // buttons wired to Btn1, Btn3 and Btn5, yet every tab change updates the images of
            // both layouts.
            goNormal.SetActive(QApp.GetGameType() != eGameType.Version);
            goVersion.SetActive(QApp.GetGameType() == eGameType.Version);
            InitBtnHaveSound("btnVersion1", Btn1);
            InitBtnHaveSound("btnVersion2", Btn3);
            InitBtnHaveSound("btnVersion3", Btn5);
        }

        private void BtnHeroClick(HeroItem _Item, int _ModelId)
        {
            // Stored before the branch so the upgrade reply can refresh the item that was clicked.
            item = _Item;
            if (Singleton<GamePlayerMng>.Instance.HaveHero(_ModelId))
            {
                // The panel closes before the callback runs.
                if (closeSelf)
                {
                    CloseSelf();
                }
                if (del != null)
                {
                    del(_ModelId);
                }
            }
            else
            {
                int[] ints = TplHero.GetHeroUpgrade(_ModelId);//[data, count];

                // A request is sent only when the second value does not exceed the first; {10, 8}
                // sends it and {5, 8} does nothing.
                if (ints[1] <= ints[0])//升级星级
                {
                    var request = new { HeroId = _ModelId };
                    MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.UpgradeHeroStarReq, request);
                }
            }
        }

        private void BtnHeroType(eHeroFaction _Type, Image _Img, Image _ImgVersion)
        {
            // Resets the previous tab to its unselected sprite in both layouts before the new tab
            // is marked; SetNativeSize is used because the sprites can differ in size.
            if (preImg != null)
            {
                preImg.sprite = dicSprWordBgInfo[preType][0];
                preImg.SetNativeSize();
                preVersionImg.sprite = dicSprWordBgInfo[preType][0];
                preVersionImg.SetNativeSize();
            }
            preImg = _Img;
            preVersionImg = _ImgVersion;
            preType = _Type;
            preImg.sprite = dicSprWordBgInfo[preType][1];
            preImg.SetNativeSize();
            preVersionImg.sprite = dicSprWordBgInfo[preType][1];
            preVersionImg.SetNativeSize();
            int nowCount = 0;
            // GetAllHeros fills nowCount, so the label reads, for example, "7/20", where 20 is the
            // length of the returned list.
            var listId = Singleton<GamePlayerMng>.Instance.GetAllHeros(preType, dicHeros, out nowCount);
            int allCount = listId.Count;
            texHeroCount.text = nowCount + "/" + allCount;
            imgHeroType.sprite = dicSprWordBgInfo[preType][2];
            imgHeroType.SetNativeSize();
            UpdateHeroInfo(listId);
        }

        private void Btn1()
        {
            BtnHeroType(eHeroFaction.HaoXia, img1, imgVersion1);//豪侠
        }

        private void Btn2()
        {
            BtnHeroType(eHeroFaction.CiKe, img2, imgVersion2);//刺客
        }

        private void Btn3()
        {
            BtnHeroType(eHeroFaction.YouXia, img3, imgVersion3);//游侠
        }

        private void Btn4()
        {
            BtnHeroType(eHeroFaction.QiZong, img4, imgVersion4);
        }

        private void Btn5()
        {
            BtnHeroType(eHeroFaction.All, img5, imgVersion5);
        }

        /// <summary>
        /// Opens locked to one faction and always closes itself after an owned hero is picked.
        /// </summary>
        public static AllHeroUICtr ShowInfoTwo(Dictionary<int, GameHeroModel> _Hero, Action<int> _Del, bool _Show, bool ShowRed, eHeroFaction _Faction, List<int> _Heros)
        {
            var ctr = MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.RobotAndGameUI, QUIName_RobotAndGame.AllHeroUICtr.ToString(),
                                   new object[]{_Hero, _Del, _Show, ShowRed, _Faction, _Heros, true }) as AllHeroUICtr;
            return ctr;
        }

        /// <summary>
        /// Opens with every faction tab available; when _Heros is null, no id is shown as inactive.
        /// </summary>
        public static AllHeroUICtr ShowInfoOne(Dictionary<int, GameHeroModel> _Hero, Action<int> _Del, bool _Show, bool ShowRed, bool _CloseSelf, List<int> _Heros = null)
        {
            var ctr = MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.RobotAndGameUI, QUIName_RobotAndGame.AllHeroUICtr.ToString(),
                                 new object[]{_Hero, _Del, _Show, ShowRed,eHeroFaction.None, _Heros,_CloseSelf }) as AllHeroUICtr;
            return ctr;
        }

        private void UpdateRedPoint()
        {
            Dictionary<eHeroFaction, bool> dic = GetFactionHave();
            // Tab dots need this panel's showRedPoint flag and a non-Version game type, and then a
            // true value for that faction from GetFactionHave.
            bool showRed = ShowRed() && QApp.GetGameType() != eGameType.Version;
            img1Red.gameObject.SetActive(Show(dic, eHeroFaction.HaoXia) && showRed);
            img2Red.gameObject.SetActive(Show(dic, eHeroFaction.CiKe) && showRed);
            img3Red.gameObject.SetActive(Show(dic, eHeroFaction.YouXia) && showRed);
            img4Red.gameObject.SetActive(Show(dic, eHeroFaction.QiZong) && showRed);
            for (int i = 0; i < listUI.Count; i++)
            {
                listUI[i].UpdateRedPoint();
            }
        }

        public bool ShowRed()
        {
            return showRedPoint;
        }

        /// <summary>
        /// Static, so it can be called without an open panel; it returns true if any faction has a
        /// true flag and false for an empty template set.
        /// </summary>
        public static bool HaveInfo()
        {
            Dictionary<eHeroFaction, bool> dic = GetFactionHave();
            bool haveNew = false;
            foreach (var item in dic)
            {
                haveNew = item.Value;
                if (haveNew)
                {
                    break;
                }
            }
            return haveNew;
        }

        private static Dictionary<eHeroFaction, bool> GetFactionHave()
        {
            Dictionary<int, GameHeroModel> dic = TplHero.GetTpls();
            Dictionary<eHeroFaction, bool> dicBool = new Dictionary<eHeroFaction, bool>();
            foreach (var item in dic)
            {
                eHeroFaction faction = TplHero.GetTpl(item.Key).GetFaction();
                // A faction is first added as false. Once it becomes true,
                // GameHeroInfoUICtr.HaveInfo is not called again for the rest of that faction's
                // heroes.
                if (!dicBool.ContainsKey(faction))
                {
                    dicBool.Add(faction, false);
                }
                if (!dicBool[faction])
                {
                    dicBool[faction] = GameHeroInfoUICtr.HaveInfo(item.Key);
                }
            }
            return dicBool;
        }

        private bool Show(Dictionary<eHeroFaction, bool> dic, eHeroFaction _Fac)
        {
            // A faction absent from the dictionary counts as false.
            return dic.ContainsKey(_Fac) && dic[_Fac];
        }

        private void UpgradeHeroStarRes(JToken _Token)
        {
            // The handler stays registered from Init to End, including while the panel is hidden,
            // so replies are ignored when it is inactive.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            int heroId = (int)_Token["HeroId"];
            int star = (int)_Token["Star"];
            // Updates the stored hero's star, then refreshes only the last clicked item, if there
            // is one.
            GameHeroModel hero = Singleton<GamePlayerMng>.Instance.GetHero(heroId);
            hero.UpdateStar(star);
            if (item != null)
            {
                item.UpdateInfo(heroId);
            }
        }
    }
}
