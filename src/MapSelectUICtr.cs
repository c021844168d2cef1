/*
 * Runs the dream-map main screen: Init loads sprites, looks up named child objects, builds one
 * node view per grid slot into dicItem and subscribes to guide and stat events, while End
 * unsubscribes and tears the nodes down. Enter and UpdatePanel repaint everything from the
 * DreamPlayerMng and DreamMapMng singletons: node data, weapons, stats, boss button and guide
 * visibility, and they may open the upgrade popup or start reward animations. Each node receives
 * this panel in its Init, and public helpers expose positions, layers, cube sprites and the people
 * parent. Init must run before Enter, because every refresh reads fields that Init fills.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 地图主页
    /// </summary>
    public class MapSelectUICtr : QUIPanel
    {
        #region object parameter
        /// <summary>
        /// Node template loaded in InitMapItem and cloned once per grid slot.
        /// </summary>
        GameObject prefab;

        /// <summary>
        /// 地图父节点
        /// </summary>
        Transform traMapParent;

        /// <summary>
        /// 起点坐标
        /// </summary>
        Transform tarStartpoint;

        /// <summary>
        /// 三层图层
        /// </summary>
        Transform traLayar0, traLayar1, traLayar2;

        /// <summary>
        /// 角色父节点
        /// </summary>
        Transform peopleParent;

        /// <summary>
        /// 所有节点信息
        /// </summary>
        Dictionary<MapItemPos, MapItemUICtr> dicItem;

        // 攻防血体信息
        GameObject goPower, goHp, goAtk, goDef;

        /// <summary>
        /// 黑白方块
        /// </summary>
        Sprite[] blackWhiteCube;
        #endregion

        #region property info
        // 信息
        Text texFood1, texGold1, texDreamName, texLv, texName, texAtk, texHp, texPower, texDef, texExp;
        Slider sliderExp;
        Button btnFood, btnGold, btnHp, btnPower, btnDef, btnAtk, btnCard, btnEquip,btnBoss,btnBack;
        Image imgBossInfo,imgTanHao;
        // 武器
        private WeaponItemUICtr[] _arrayWeapon;
        // 头像
        Image imgHead, imgMask;

        // 动画
        MapSelectAnimUICtr animUICtr;
        #endregion

        // 新手引导
        MapTaskUICtr taskUICtr;

        /// <summary>
        /// 左上角节点
        /// </summary>
        public Transform traTopLeft;
        /// <summary>
        /// 右上角节点
        /// </summary>
        public Transform traTopRight;
        /// <summary>
        /// 左下角节点
        /// </summary>
        public Transform traBottomLeft;
        /// <summary>
        /// 右下角节点
        /// </summary>
        public Transform traBottomRight;

        // 如果有Boss 获取相关Id，点击传递给弹出卡牌页面
        int bossId = -1;

        // 新手引导图标
        List<Transform> traList;

        /// <summary>
        /// Order matters: InitSomeInfo must run before InitMapItem, because nodes are parented
        /// under traMapParent, which it sets. animUICtr is assigned last, so DoFade before Init
        /// would hit a null field.
        /// </summary>
        public override void Init()
        {
            base.Init();
            InitSomeInfo();
            InitMapItem();

            // 新手引导
            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.GuideStart, EventGuide);
            // Both subscriptions are removed in End with the same method groups; a handler left
            // registered would keep firing after the panel is gone.
            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.atkdefapUpdate, UpdateAtkDef);

            animUICtr = GetGo<MapSelectAnimUICtr>("imgContent");
            animUICtr.Init(this);
        }

        protected override void End()
        {
            MonoSingleton<QEventSingleton>.Instance.RemoveEvent(QEventName.GuideStart, EventGuide);
            MonoSingleton<QEventSingleton>.Instance.RemoveEvent(QEventName.atkdefapUpdate, UpdateAtkDef);
            // The task view is shut down first, then each node gets End before the dictionary is
            // emptied.
            taskUICtr.End();

            // The loop only calls End and does not change dicItem; clearing happens after the loop
            // because changing a dictionary while enumerating it throws.
            foreach (KeyValuePair<MapItemPos, MapItemUICtr> item in dicItem)
            {
                dicItem[item.Key].End();
            }
            dicItem.Clear();

            // UpdatePanel shows the mask camera, so both End and Exit hide it again.
            QTool.HideMaskCamera();
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // Each entry fully repaints the panel from the current singleton state.
            UpdatePanel();
        }

        public override void UpdatePanel()
        {
            // Node data, weapons and stats are painted first, then the faction icon, head, tasks,
            // guide state and boss button.
            QTool.ShowMaskCamera();
            UpdateInfo();

            DreamPlayerMng _DreamPlayerMng = Singleton<DreamPlayerMng>.Instance;

            // The stat button icon follows the player's faction: "HeroMp" when GetIsMpFaction is
            // true, otherwise "HeroAp".
            string _IconName = _DreamPlayerMng.GetIsMpFaction() ? "HeroMp" : "HeroAp";
            Sprite _FacationSpr = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, _IconName);
            btnPower.image.sprite = _FacationSpr;

            imgHead.sprite = Singleton<GamePlayerMng>.Instance.GetHeadIcon();
            imgHead.SetNativeSize();

            taskUICtr.Show(_DreamPlayerMng);

            UpdateGuideInfo();
            UpdateBossInfo();

            // Adding zero experience changes nothing, and its returned flag is used only to decide
            // whether the upgrade popup opens.
            bool _CanLvUp = Singleton<DreamPlayerMng>.Instance.AddExp(0);
            if (_CanLvUp)
            {
                MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.UGUI_ResDream, QUIName_Dream.UpgradeUICtr.ToString());
            }

            // The equipment exclamation image is shown or hidden on each refresh from the player
            // manager's flag.
            imgTanHao.gameObject.SetActive(Singleton<DreamPlayerMng>.Instance.GetIsShowEquipTanHao());
            CheckGetRewardAnim();
        }

        /// <summary>
        /// 检查要运动的物体，运动奖励
        /// </summary>
        public void CheckGetRewardAnim()
        {
            // Reward animations are given the world positions of the card and equipment buttons as
            // their end points.
            MonoSingleton<DreamMapMng>.Instance.CheckAddCardAnim(btnCard.transform.position);
            MonoSingleton<DreamMapMng>.Instance.CheckAddItemAnim(btnEquip.transform.position);
        }

        /// <summary>
        /// 界面退出
        /// </summary>
        public override void Exit()
        {
            QTool.HideMaskCamera();
            base.Exit();
        }

        /// <summary>
        /// When the end point has no event or battle data, nothing changes: bossId and the boss
        /// button keep their previous state, and bossId starts at -1. The button is shown only if a
        /// fang icon sprite exists for that npc.
        /// </summary>
        void UpdateBossInfo()
        {
            var endData = MonoSingleton<DreamMapMng>.Instance.GetEndPointData();
            if (endData.EventData != null && endData.EventData.BattleInfo != null)
            {
                bossId = endData.EventData.BattleInfo.npcId;

                var npcTpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Npc, bossId) as TplNpc;
                Sprite _Spr = SpriteGetTool.GetHeroFangIcon(npcTpl.Tpl.id);
                imgBossInfo.sprite = _Spr;
                imgBossInfo.SetNativeSize();
                btnBoss.image.sprite = SpriteGetTool.GetFiveQuaBgSpr(npcTpl.Tpl.GetBgIndex());
                btnBoss.gameObject.SetActive(_Spr != null);
            }
        }

        /// <summary>
        /// 初始化一些信息
        /// </summary>
        void InitSomeInfo()
        {
            // 初始化节点信息
            blackWhiteCube = new Sprite[2];
            // Index 0 is returned by TransDataToCubeSpr for white cells and index 1 for black
            // ones.
            blackWhiteCube[0] = QLoad.LoadSprite(eABType.DreamSprite, "PlotsBg_0");
            blackWhiteCube[1] = QLoad.LoadSprite(eABType.DreamSprite, "PlotsBg_1");

            // tra
            traTopLeft = GetTra("topLeft");
            traBottomLeft = GetTra("bottomLeft");
            traTopRight = GetTra("topRight");
            traBottomRight = GetTra("bottomRight");
            traMapParent = GetGo("AllMap").transform;
            traLayar0 = GetGo("Layar0").transform;
            traLayar1 = GetGo("Layar1").transform;
            traLayar2 = GetGo("Layar2").transform;
            tarStartpoint = GetGo("StartPos").transform;

            // text
            texDreamName = GetTex("TexDreamName");

            texFood1 = GetTex("TexFood1");
            texGold1 = GetTex("TexGold1");
            texLv = GetTex("TexLevel");
            texName = GetTex("TexName");
            texAtk = GetTex("TexAtk");
            texHp = GetTex("TexHp");
            texPower = GetTex("TexPower");
            texDef = GetTex("TexDef");
            texExp = GetTex("TexExp");
            sliderExp = GetGo<Slider>("SliderExp");

            goPower = GetGo("goPower");
            goHp = GetGo("goHp");
            goAtk = GetGo("goAtk");
            goDef = GetGo("goDef");

            // object
            imgHead = GetImg("imgHead");
            imgMask = GetImg("mask");
            imgTanHao = GetImg("imgEquipTanHao");

            // btn
            btnFood = InitBtnHaveSound("btnFood", () => BtnLookInfo(eMapEventEffectType.OpFoodPower, btnFood));
            btnGold = InitBtnHaveSound("btnGold", () => BtnLookInfo(eMapEventEffectType.Gold, btnGold));
            btnAtk = InitBtnHaveSound("btnAtk", () => BtnLookInfo(eMapEventEffectType.HeroAtk, btnAtk));
            btnHp = InitBtnHaveSound("btnHp", () => BtnLookInfo(eMapEventEffectType.CurHp, btnHp));
            btnDef = InitBtnHaveSound("btnDef", () => BtnLookInfo(eMapEventEffectType.HeroDef, btnDef));
            btnPower = InitBtnHaveSound("btnPower", () => BtnLookInfo(eMapEventEffectType.Lan, btnPower));
            btnBoss = InitBtnHaveSound("btnBoss", BtnBossClick);
            imgBossInfo = GetImg("imgBoss");

            #region 武器
            var _TraWeapon = GetGo("Weapon").transform;
            // The number of weapon slots is fixed here by how many WeaponItemUICtr components are
            // found; UpdateWeaponInfo never creates more.
            this._arrayWeapon = _TraWeapon.GetComponentsInChildren<WeaponItemUICtr>();
            for (int i = 0; i < this._arrayWeapon.Length; i++)
            {
                this._arrayWeapon[i].Init();
            }
            #endregion

            btnBack = InitBtnHaveSound("BtnResetMap", BtnBackClick);
            btnEquip = InitBtnHaveSound("BtnEquip", BtnEquipClick);
            btnCard = InitBtnHaveSound("BtnCards", BtnCardsClick);
            imgMask.material = MaterialTool.GetMaterial(eCustomMaterial.MaskMar);

            // 初始化任务
            taskUICtr = GetGo<MapTaskUICtr>("leftTask");
            taskUICtr.Init();

            peopleParent = GetTra("peopleParent");
        }

        /// <summary>
        /// 初始化地图节点
        /// </summary>
        void InitMapItem()
        {
            // Row i gets MaxMap[i] nodes. For example, MaxMap {3,4} creates positions (0,0) to
            // (0,2) and (1,0) to (1,3), which is 7 nodes. Positions are unique by construction, so
            // Add never meets a duplicate key.
            dicItem = new Dictionary<MapItemPos, MapItemUICtr>();
            prefab = QLoad.LoadGo(eABType.DreamPrefab, "MapItemUICtr");
            int[] _MaxMap = MapGenTool.MaxMap;
            for (int i = 0; i < _MaxMap.Length; i++)
            {
                for (int j = 0; j < _MaxMap[i]; j++)
                {
                    GameObject _Go = GameObject.Instantiate(prefab, traMapParent, false);
                    MapItemUICtr _ItemUICtr = _Go.GetComponent<MapItemUICtr>();

                    MapItemPos _Pos = new MapItemPos(i, j);
                    _ItemUICtr.Init(this, _Pos);
                    dicItem.Add(_Pos, _ItemUICtr);
                }
            }
        }

        public Transform GetPeopleParent()
        {
            return peopleParent;
        }

        /// <summary>
        /// 更新粮草信息
        /// </summary>
        public void UpdateUIInfo()
        {
            // Also repaints level, experience and combat stats through UpdateAtkDef, not only food
            // and gold.
            UpdateAtkDef();
            DreamPlayerMng _DreamPlayerMng = Singleton<DreamPlayerMng>.Instance;

            texFood1.text = _DreamPlayerMng.GetFood().ToString();
            texGold1.text = _DreamPlayerMng.GetGold().ToString();
        }

        /// <summary>
        /// 更新所有信息
        /// </summary>
        public void UpdateInfo()
        {
            // Every position in the map data must be one created in InitMapItem; otherwise the
            // dicItem indexer throws KeyNotFoundException. Grid slots missing from the data keep
            // their last shown state.
            Dictionary<MapItemPos, MapItemData> dicData = MonoSingleton<DreamMapMng>.Instance.GetMapInfo();

            foreach (KeyValuePair<MapItemPos, MapItemData> item in dicData)
            {
                dicItem[item.Key].Show(dicData[item.Key]);
            }

            UpdateWeaponInfo();

            UpdateUIInfo();

            var _Info = MonoSingleton<DreamMapMng>.Instance.Info;
            // The title is the dream name followed by the current floor turned into words by
            // TranNumToWord, inside "(…层)".
            texDreamName.text = _Info.GetDreamName() + "(" + QTool.TranNumToWord(_Info.CurFloor) + "层)";
        }

        /// <summary>
        /// 通过位置获取item UI信息
        /// </summary>
        /// <param name="_Pos"></param>
        public MapItemUICtr GetItemUIByPos(MapItemPos _Pos)
        {
            // Returns null for positions outside the built grid, so callers must check.
            if (dicItem.ContainsKey(_Pos))
            {
                return dicItem[_Pos];
            }
            return null;
        }

        /// <summary>
        /// 更新武器信息
        /// </summary>
        void UpdateWeaponInfo()
        {
            DreamPlayerMng _DreamPlayerInfo = Singleton<DreamPlayerMng>.Instance;
            List<WeaponModel> listWeapon = _DreamPlayerInfo.GetWeapons();
            // The weapon list must not be longer than the slot array, or indexing goes out of
            // range. With 2 weapons and 4 slots, slots 0 and 1 are filled and slots 2 and 3 are
            // hidden.
            int _ListCount = listWeapon.Count;
            int _UIArrayLength = this._arrayWeapon.Length;
            // 如果有数据显示，没有数据隐藏
            for (int i = 0; i < _ListCount; i++)
            {
                this._arrayWeapon[i].UpdateInfo(listWeapon[i]);
            }
            if (_ListCount < _UIArrayLength)
            {
                for (int i = _ListCount; i < _UIArrayLength; i++)
                {
                    this._arrayWeapon[i].HideInfo();
                }
            }
        }

        /// <summary>
        /// 通过坐标信息获取所在位置
        /// </summary>
        /// <param name="_Pos"></param>
        /// <returns></returns>
        public Vector3 GetPos(MapItemPos _Pos)
        {
            // Rows are staggered from the start point: row 1 and row 3 shift left 90, row 2 shifts
            // left 180, and any other row has no shift. Then Y*180 is added across and X*90+27
            // upward. For example, X=2 and Y=1 give start + (-180,0) + (180,207) = start +
            // (0,207). Integer Random.Range excludes its maximum, so the jitter is -5 to 4 on each
            // axis, and every call returns a slightly different point.
            int _OffsetX = 180, _OffsetY = 90, _RandomValue = 5;

            //GridLayoutGroup 起点坐标
            Vector3 _Vector3 = tarStartpoint.localPosition;
            if (_Pos.X == 1)
            {
                // 左移半个宽度
                _Vector3 += Vector3.left * _OffsetX / 2;
            }
            else if (_Pos.X == 2)
            {
                _Vector3 += Vector3.left * _OffsetX;
            }
            else if (_Pos.X == 3)
            {
                _Vector3 += Vector3.left * _OffsetX / 2;
            }

            //根据列数偏移
            _Vector3 += new Vector3(_Pos.Y * _OffsetX, _Pos.X * _OffsetY+27, 0);

            //随机偏移
            int x = UnityEngine.Random.Range(-1 * _RandomValue, _RandomValue);
            int y = UnityEngine.Random.Range(-1 * _RandomValue, _RandomValue);
            Vector3 mRandomTarget = new Vector3(x, y, 0);

            _Vector3 += mRandomTarget;

            return _Vector3;
        }
        
        /// <summary>
        /// 通过具体信息获取图层位置
        /// </summary>
        /// <param name="_Layar"></param>
        /// <returns></returns>
        public Transform GetLayarTra(int _Layar)
        {
            // Any value other than 0 or 1, including negatives, falls through to layer 2.
            if (_Layar == 0)
            {
                return traLayar0;
            }
            else if (_Layar == 1)
            {
                return traLayar1;
            }
            else
            {
                return traLayar2;
            }
        }

        /// <summary>
        /// 黑白方块信息
        /// </summary>
        /// <returns></returns>
        public Sprite TransDataToCubeSpr(bool _IsWhite)
        {
            int _Index = _IsWhite == true ? 0 : 1;
            return blackWhiteCube[_Index];
        }

        // 获取起点信息，用于角色和引导
        public MapItemUICtr GetStartPoint()
        {
            // Returns null when the manager's start position is not a slot in the built grid.
            var _Pos = MonoSingleton<DreamMapMng>.Instance.GetStartPos();
            if (dicItem.ContainsKey(_Pos))
            {
                return dicItem[_Pos];
            }
            return null;
        }

        /// <summary>
        /// 攻防血体
        /// </summary>
        void UpdateAtkDef()
        {
            var _DreamPlayerInfo = Singleton<DreamPlayerMng>.Instance;
            texLv.text = _DreamPlayerInfo.GetLevel().ToString();

            // GetExp is read as {current, required}; EventUpdateExp needs at least two elements.
            EventUpdateExp(_DreamPlayerInfo.GetExp());

            texName.text = _DreamPlayerInfo.GetName() + "";
            texAtk.text = _DreamPlayerInfo.GetAtk().ToString();
            texHp.text = _DreamPlayerInfo.GetCurHp() + "/" + _DreamPlayerInfo.GetMaxHp();
            texPower.text = _DreamPlayerInfo.GetPower().ToString();
            texDef.text = _DreamPlayerInfo.GetDef().ToString();
        }

        void EventUpdateExp(int[] _Exp)
        {
            // maxValue is set before value because Slider clamps value to its range; the other
            // order could cut the new value down to the old maximum.
            sliderExp.maxValue = _Exp[1];
            sliderExp.value = _Exp[0];
            texExp.text = _Exp[0] + "/" + _Exp[1] + "  exp";
        }

        /// <summary>
        /// 返回按钮点击
        /// </summary>
        public void BtnBackClick()
        {
            // Player data is saved before switching to the Game scene, which leaves this panel.
            Singleton<DreamPlayerMng>.Instance.SaveDreamlandPlayerJson();
            MonoSingleton<QApp>.Instance.EnterScene(eSceneType.Game, null);
        }

        void BtnEquipClick()
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.UGUI_ResDream, QUIName_Dream.MapEquipPageUICtr.ToString());
        }

        void BtnCardsClick()
        {
            MapCardsPageUICtr.Open(eCardPageType.NormalShow);
        }

        #region 新手引导
        /// <summary>
        /// 撤回事件，解决主界面按钮特效
        /// </summary>
        /// <param name="_Index"></param>
        private void EventGuide(object _Index)
        {
            // traList is built once on first use, and its order is tied to
            // guideMapSelectIndexNeed: entries 0 to 3 reveal one icon each, and entry 4 reveals
            // both attack and defence. Ids matching no entry do nothing. Reveals fade in rather
            // than appear at once.
            if (traList == null)
            {
                traList = new List<Transform>();
                traList.Add(goHp.transform);
                traList.Add(goPower.transform);
                traList.Add(btnCard.transform);
                traList.Add(btnEquip.transform);
                traList.Add(goAtk.transform);
                traList.Add(goDef.transform);
            }
            int _Id = QTool.TranToInt(_Index);

            if (QGuideManager.guideMapSelectIndexNeed[0] == _Id)
            {
                ShowOrHideGo(traList[0], true,false);
            }
            else if (QGuideManager.guideMapSelectIndexNeed[1] == _Id)
            {
                ShowOrHideGo(traList[1], true,false);
            }
            else if (QGuideManager.guideMapSelectIndexNeed[2] == _Id)
            {
                ShowOrHideGo(traList[2], true,false);
            }
            else if (QGuideManager.guideMapSelectIndexNeed[3] == _Id)
            {
                ShowOrHideGo(traList[3], true,false);
            }
            else if (QGuideManager.guideMapSelectIndexNeed[4] == _Id)
            {
                ShowOrHideGo(traList[4], true, false);
                ShowOrHideGo(traList[5], true, false);
            }
        }

        private void UpdateGuideInfo()
        {
            // Each icon is hidden at once while Guiding reports its guide step for the Tutorial
            // type, and EventGuide fades it back in later. The reset button appears only after the
            // tutorial is finished.
            ShowOrHideGo(goHp.transform, !MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideMapSelectIndexNeed[0], eTplType.Tutorial));
            ShowOrHideGo(goPower.transform, !MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideMapSelectIndexNeed[1], eTplType.Tutorial));
            ShowOrHideGo(btnCard.transform, !MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideMapSelectIndexNeed[2], eTplType.Tutorial));
            ShowOrHideGo(btnEquip.transform, !MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideMapSelectIndexNeed[3], eTplType.Tutorial));
            ShowOrHideGo(goAtk.transform, !MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideMapSelectIndexNeed[4], eTplType.Tutorial));
            ShowOrHideGo(goDef.transform, !MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideMapSelectIndexNeed[4], eTplType.Tutorial));
            // 重置按钮
            btnBack.gameObject.SetActive(MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial));
        }

        /// <summary>
        /// 展示，隐藏所有图标
        /// </summary>
        /// <param name="_Go"></param>
        /// <param name="_Show"></param>
        void ShowOrHideGo(Transform _Go, bool _Show, bool _Now = true)
        {
            // UGUI 图片
            Graphic _Img = _Go.GetComponent<Graphic>();
            // Only the transform's own Graphic and its direct children are affected; grandchildren
            // keep their alpha.
            ShowHideImage(_Img, _Show, _Now);

            int _ChildCount = _Go.transform.childCount;
            for (int i = 0; i < _ChildCount; i++)
            {
                _Img = _Go.GetChild(i).GetComponent<Graphic>();
                ShowHideImage(_Img, _Show, _Now);
            }
        }

        /// <summary>
        /// 通过图片显示隐藏
        /// </summary>
        /// <param name="_Img"></param>
        /// <param name="_ShowOrHide"></param>
        void ShowHideImage(Graphic _Img, bool _ShowOrHide, bool _Now)
        {
            // Objects without a Graphic are skipped, so plain containers in the hierarchy are
            // harmless.
            if (_Img == null)
            {
                return;
            }

            Color _Color = _Img.color;
            _Color.a = _ShowOrHide == true ? 1 : 0;

            if (_Now)
            {
                _Img.color = _Color;
            }
            else
            {
                // The fade lasts 1/400*1000 = 2.5 seconds with linear easing, and only alpha
                // changes because the original RGB is kept.
                _Img.DOColor(_Color, 1 / 400f * 1000).SetEase(DG.Tweening.Ease.Linear);
            }
            // Raycast blocking switches at once even during a fade, so a hidden icon stops taking
            // clicks immediately.
            _Img.raycastTarget = _ShowOrHide;

        }
        #endregion

        /// <summary>
        /// 带头大哥信息
        /// </summary>
        void BtnBossClick()
        {
            // SeedBoss decides whether boss details are shown. If it returns true, the text shows
            // the npc name in green, a coloured "特性:" label, and the timing and power description
            // of the npc's featureCard1. Otherwise a fixed unknown-boss line is shown.
            bool _Have = Singleton<DreamPlayerMng>.Instance.SeedBoss(bossId);

            var desc = string.Empty;
            if (_Have)
            {
                var npcTpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Npc, bossId) as TplNpc;
                var cardTpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.GeneralCard, npcTpl.featureCard1) as TplGeneralCard;

                desc = "带头大哥：" + QTool.ChangeStrColor(npcTpl.Tpl.GetName(), "#59E800FF") + "\r\n";
                desc += QTool.ChangeStrColor("特性:", "#7061BDFF");
                desc += cardTpl.GetTimingDesc() + DealCardPowerFactroy.GetDescInfoByPowers(cardTpl.GetBattleEffect(1, false), null);
            }
            else
            {
                desc = "带头大哥：未知武侠";
            }

            // The map description is appended only when the manager has a map, whatever the boss
            // branch produced.
            if (MonoSingleton<DreamMapMng>.Instance.HaveMap())
            {
                desc += "\r\n地图特性：\r\n" + MonoSingleton<DreamMapMng>.Instance.Info.Map.GetDesc();
            }

            // The popup is anchored at the boss button's world position.
            SkillInfoDescUICtr.OpenInfo(desc, btnBoss.transform.position);
        }

        /// <summary>
        /// 展示gold food power等信息
        /// </summary>
        /// <param name="_Type"></param>
        void BtnLookInfo(eMapEventEffectType _Type, Button _Btn)
        {
            // The button's alpha must be above 0.1 and the tutorial must be finished. This ties to
            // ShowHideImage: a button hidden or still early in its 2.5 second fade-in opens
            // nothing.
            var _NeedRatio = 0.1f;
            var _Ratio = _Btn.image.color;
            if (_NeedRatio < _Ratio.a && MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial))
            {
                SkillInfoDescUICtr.OpenInfo(_Type, _Btn.transform.position);
            }
        }

        /// <summary>
        /// 是否展示上下UI渐变
        /// </summary>
        /// <param name="_Show"></param>
        public void DoFade(bool _Show)
        {
            // Just forwards to the animation controller, which Init must already have set.
            if (_Show)
            {
                animUICtr.TopAndBottomShowAnim();
            }
            else
            {
                animUICtr.TopAndBottomHideAnim();
            }
        }

        /// <summary>
        /// 获取金币按钮位置
        /// </summary>
        /// <returns></returns>
        public Vector3 GetGoldPos()
        {
            // Returns a world-space position, the same space as the card and equipment positions
            // used in CheckGetRewardAnim.
            return btnGold.transform.position;
        }

        /// <summary>
        /// 获取粮草按钮位置
        /// </summary>
        /// <returns></returns>
        public Vector3 GetFoodPos()
        {
            return btnFood.transform.position;
        }
    }
}
