/*
 * Displays one tile of the dream map and handles taps on it. Init caches the child widgets, names
 * several nodes after the tile position, and moves parts of the tile into the layer transforms of
 * the owning MapSelectUICtr, so those parts no longer sit under this object. Show resets the tile
 * through ValidUpdate and then, based on the event type and state, shows a Spine character, a
 * next-floor animation or an event icon. Taps go through BtnCubeClick, which checks HP and level,
 * and then RealClick, which reports the event to DreamMapMng and may cost HP.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class MapItemUICtr : QUIBase
    {
        /// <summary>
        /// The tile data last passed to Show; the click handlers read it and assume Show has
        /// already run.
        /// </summary>
        private MapItemData date;
        private MapItemPos pos;
        private MapSelectUICtr uiCtr;
        private Text texLevel;
        private Button btnCube;
        private Image imgMask;
        private Image imgShader;
        private Transform traNeighboursParent;
        private Transform traNext;
        private Image imgInfo;

        // 道路
        private Image imgTopLeft;
        private Image imgTopRight;
        private Image imgBottomLeft;
        private Image imgBottomRight;

        private Button btnEventIcon;

        /// <summary>
        /// The mask's local position under its starting parent, recorded in Init so that
        /// ShowOrHideMask can put the mask back after moving it to the mask root.
        /// </summary>
        private Vector3 maskLocalPos = Vector3.zero;

        // 动画
        private QTexsCtr texNext;
        private QSpineNormalCtr ctr;
        /// <summary>
        /// Asset bundle path of the loaded Spine; DelHeroAnim needs it to unload the bundle.
        /// </summary>
        private string abName = string.Empty;

        // 人物状态
        private int heroId;
        /// <summary>
        /// peopleHaveColor and isGrey are set in ShowHero and read in LoadSpineCallBack, which may
        /// run only when the Spine load completes.
        /// </summary>
        private bool peopleHaveColor;
        private bool isGrey;

        public MapItemUICtr()
        {
        }

        // Init
        public void Init(MapSelectUICtr _UICtr, MapItemPos _Pos)
        {
            this.pos = _Pos;
            this.uiCtr = _UICtr;
            this.imgInfo = this.GetImg("imgInfo");
            this.texLevel = this.GetTex("TexType");
            // Both the event icon and the base cube send taps to BtnCubeClick.
            this.btnEventIcon = this.InitBtnHaveSound("btnEventType", new UnityEngine.Events.UnityAction(this.BtnCubeClick));
            this.btnCube = this.InitBtnHaveSound("btnCube", new UnityEngine.Events.UnityAction(this.BtnCubeClick));
            this.InitBtnHaveSound("imgNextAnim", new UnityEngine.Events.UnityAction(this.BtnNextClick));
            this.imgMask = this.GetImg("mask");
            this.imgShader = this.GetImg("imgShader");
            this.traNeighboursParent = this.GetGo("NeighboursParent").transform;
            this.traNext = this.GetTra("goNext");

            this.imgTopLeft = this.GetImg("SprTopLeft");
            this.imgTopRight = this.GetImg("SprTopRight");
            this.imgBottomLeft = this.GetImg("SprBottomLeft");
            this.imgBottomRight = this.GetImg("SprBottomRight");

            // 节点名称
            this.name = this.pos.ToString();
            // The neighbours and next nodes also take the position name, because UpdatePos moves
            // them out from under this object.
            this.traNeighboursParent.name = this.pos.ToString();
            this.traNext.name = this.pos.ToString();

            this.maskLocalPos = this.imgMask.transform.localPosition;

            // 关卡动画
            Image imgNextAnim = this.GetImg("imgNextAnim");
            this.texNext = imgNextAnim.gameObject.AddComponent<QTexsCtr>();
            this.texNext.SetImage(imgNextAnim);
            this.texNext.SetSave();
            this.texNext.SetLoop(true);
            // Positions the tile and moves traNeighboursParent, btnCube, btnEventIcon and traNext
            // into the owner's layer transforms.
            this.UpdatePos();
        }

        public void End()
        {
            // The mask is destroyed separately because ShowOrHideMask may have reparented it under
            // the mask UI root, outside this object.
            UnityEngine.Object.DestroyObject(this.imgMask.gameObject);
            UnityEngine.Object.DestroyObject(this.gameObject);
        }

        // Show
        public void Show(MapItemData _Data)
        {
            this.date = _Data;
            // ValidUpdate first resets every widget, so each branch below only turns on what it
            // needs.
            this.ValidUpdate(this.date.Valid);

            string bgAb = this.date.IsWhite ? "PlotsBg_1" : "PlotsBg_0";
            this.btnCube.image.sprite = QLoad.LoadSprite(eABType.DreamSprite, bgAb);
            Color c = this.date.IsWhite ? Color.white : Color.black;
            this.texLevel.color = c;

            if (this.date.EventData != null && this.date.Valid)
            {
                eMapEventType type = this.date.EventData.Type;
                eMapEventState state = this.date.EventData.State;
                // heroId is the battle's npcId, or 0 when the event has no battle info.
                int heroId = this.date.EventData.BattleInfo == null ? 0 : this.date.EventData.BattleInfo.npcId;

                // 有关卡 且 已经开启开启才显示
                if (heroId > 0 && state != eMapEventState.NoOpen && state != eMapEventState.OpenHalf)
                {
                    // Level text appears only for events with a battle npc whose state is neither
                    // NoOpen nor OpenHalf.
                    this.texLevel.text = this.date.EventData.BattleInfo.level + "级";
                }

                // isFight is false when GetBofire returns true, and always false for Bonfire and
                // Boss events.
                bool isFight = !Singleton<DreamPlayerMng>.Instance.GetBofire() && type != eMapEventType.Bonfire && type != eMapEventType.Boss;
                // A MainHero event shows a character once it is finished, or when it is opened and
                // isFight is false. In both cases _HaveMask is true, and only the finished case is
                // drawn without colour.
                if (type == eMapEventType.MainHero && (state == eMapEventState.FinshSusNoClick || (state == eMapEventState.Opened && !isFight)))
                {
                    ShowHero(heroId, state != eMapEventState.FinshSusNoClick, state == eMapEventState.Opened || state == eMapEventState.FinshSusNoClick);
                }
                else if (type == eMapEventType.Boss)
                {
                    // A finished boss removes its character and shows the next-floor animation in
                    // its place.
                    if (state == eMapEventState.FinshSusNoClick)
                    {
                        this.DelHeroAnim();
                        this.ShowNext();
                    }
                    else
                    {
                        // An unfinished boss is always drawn in colour, and gets _HaveMask only
                        // when it is Opened.
                        ShowHero(heroId, true, state == eMapEventState.Opened);
                    }
                }
                else
                {
                    // The sprite name comes from the enum name. For example, a finished event
                    // loads its type name plus " (2)", and an opened event while isFight is true
                    // loads "wenh".
                    string spriteName = date.EventData.Type.ToString();
                    if (state == eMapEventState.FinshSusNoClick)
                    {
                        spriteName += " (2)";
                    }
                    if (isFight && state == eMapEventState.Opened)
                    {
                        spriteName = "wenh";
                    }
                    Sprite spr = QLoad.LoadSprite(eABType.DreamSprite, spriteName);
                    ShowIcon(spr, state);
                }
            }
        }

        /// <summary>
        /// 显示人物
        /// </summary>
        private void ShowHero(int _HeroId, bool _HaveColor, bool _HaveMask)
        {
            this.peopleHaveColor = _HaveColor;
            this.btnEventIcon.gameObject.SetActive(false);
            // isGrey is the inverse of _HaveMask. ShowOrHideMask(true) deactivates the mask, so a
            // character shown without the mask is tinted grey.
            this.isGrey = !_HaveMask;
            ShowOrHideMask(!_HaveMask);
            this.imgShader.gameObject.SetActive(true);

            // The Spine is reloaded only when the hero id changes; otherwise the callback runs at
            // once with null and reuses the existing ctr.
            if (this.heroId != _HeroId)
            {
                this.DelHeroAnim();
                this.heroId = _HeroId;
                TplNpc hero = TplNpc.GetTpl(this.heroId);
                this.abName = "dreamandgame/spine/" + hero.Tpl.GetSpineName();
                string dataName = hero.Tpl.GetSpineName() + "_SkeletonData";
                // LoadSpineCallBack receives the loaded asset and reads the flags set above.
                MonoSingleton<QSpineMng>.Instance.LoadSpineByName(eSceneType.Dream, this.abName, dataName, new System.Action<SkeletonDataAsset>(LoadSpineCallBack));
            }
            else
            {
                LoadSpineCallBack(null);
            }
        }

        /// <summary>
        /// DDD动画加载回调
        /// </summary>
        private void LoadSpineCallBack(SkeletonDataAsset _Da)
        {
            eMapEventType type = this.date.EventData.Type;
            // Bosses are drawn at scale 0.7 and other characters at 0.6. A character without
            // colour gets time scale 0, which stops its animation.
            float scale = type == eMapEventType.Boss ? 0.7f : 0.6f;
            float ts = this.peopleHaveColor ? 0.7f : 0f;

            // A null asset means reuse: the ctr from the earlier load is kept and only restyled
            // below.
            if (_Da != null)
            {
                this.ctr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(_Da, this.uiCtr.GetPeopleParent(), scale);
                this.ctr.SetPos(this.btnEventIcon.transform.position, Space.World);
                this.ctr.PlayAnim("standby", true, true);
            }

            // 剪影
            this.ctr.ShowOrHide(true);
            this.ctr.SetTimeScale(ts);

            string colorHex = this.isGrey ? "#626262FF" : "#FFFFFFFF";
            this.ctr.SetColor(colorHex.HexToColor());

            eCustomMaterial mat = this.peopleHaveColor ? eCustomMaterial.SpineDream : eCustomMaterial.SpineDreamGrey;
            this.ctr.SetMaterial(mat);

            string spr = string.Empty;
            if (type == eMapEventType.Boss)
            {
                spr = "titledaitoudage";
            }
            else if (type == eMapEventType.MainHero)
            {
                spr = "titlewuxia";
            }

            // The title image and shader are reparented under the character so they follow it;
            // DelHeroAnim moves them back before destroying it.
            if (!string.IsNullOrEmpty(spr) && this.date.EventData.State == eMapEventState.Opened)
            {
                Sprite img = QLoad.LoadSprite(eABType.DreamSprite, spr);
                this.imgInfo.sprite = img;
                this.imgInfo.SetNativeSize();
                this.imgInfo.transform.SetParent(this.ctr.transform);
                this.imgInfo.transform.localPosition = new Vector3(-70, 55, 0);
                this.imgInfo.gameObject.SetActive(true);
                this.imgShader.transform.SetParent(this.ctr.transform);
            }
        }

        /// <summary>
        /// 删除人物
        /// </summary>
        private void DelHeroAnim()
        {
            // Reparenting comes first, because destroying ctr's object would otherwise also
            // destroy imgInfo and imgShader if they are attached under it.
            this.imgInfo.transform.SetParent(this.transform);
            this.imgShader.transform.SetParent(this.transform);

            if (this.ctr != null)
            {
                UnityEngine.Object.DestroyObject(this.ctr.gameObject);
                MonoSingleton<QSpineMng>.Instance.Unload(this.abName);
            }
            this.ctr = null;
            // Resetting heroId forces the next ShowHero call to load the Spine again.
            this.heroId = 0;
            this.abName = string.Empty;
        }

        // 显示图标
        private void ShowIcon(Sprite _Spr, eMapEventState _State)
        {
            this.btnEventIcon.image.sprite = _Spr;
            this.btnEventIcon.image.SetNativeSize();
            // This expression is true for every state except NoOpen, so OpenHalf icons are shown
            // and tinted grey.
            this.btnEventIcon.gameObject.SetActive(_State != eMapEventState.NoOpen || _State == eMapEventState.OpenHalf);
            string colorHex = _State == eMapEventState.OpenHalf ? "#626262FF" : "#FFFFFFFF";
            this.btnEventIcon.image.color = colorHex.HexToColor();

            // Passing true deactivates the mask and parks it under btnCube, so NoOpen and OpenHalf
            // tiles show no mask, while every other state shows it under the mask root.
            this.ShowOrHideMask(_State == eMapEventState.NoOpen || _State == eMapEventState.OpenHalf);
        }

        // 显示下一层
        private void ShowNext()
        {
            this.btnEventIcon.gameObject.SetActive(false);
            this.traNext.gameObject.SetActive(true);
            this.texNext.PlayAnim(MonoSingleton<DreamMapMng>.Instance.LoadNextAnim());
            // Passing false activates the mask at the tile's position under the mask UI root.
            this.ShowOrHideMask(false);
        }

        // ValidUdate
        private void ValidUpdate(bool _Valid)
        {
            DreamMapMng mapData = MonoSingleton<DreamMapMng>.Instance;
            this.gameObject.SetActive(_Valid);
            this.imgInfo.gameObject.SetActive(false);
            this.texLevel.text = string.Empty;
            this.btnEventIcon.gameObject.SetActive(_Valid);
            // Each road image is shown only for valid tiles where DreamMapMng reports an edge in
            // that direction.
            this.imgTopLeft.gameObject.SetActive(_Valid && mapData.GetEdageInfo(this.pos, eMapDir.TopLeft));
            this.imgTopRight.gameObject.SetActive(_Valid && mapData.GetEdageInfo(this.pos, eMapDir.TopRight));
            this.imgBottomLeft.gameObject.SetActive(_Valid && mapData.GetEdageInfo(this.pos, eMapDir.BottomLeft));
            this.imgBottomRight.gameObject.SetActive(_Valid && mapData.GetEdageInfo(this.pos, eMapDir.BottomRight));
            this.btnCube.gameObject.SetActive(_Valid);
            this.btnEventIcon.gameObject.SetActive(_Valid);
            this.traNext.gameObject.SetActive(false);
            // Puts the mask back under btnCube in its inactive state.
            ShowOrHideMask(true);
            this.imgShader.gameObject.SetActive(false);

            if (this.ctr != null)
            {
                // The Spine object is kept but hidden; ShowHero shows it again, or DelHeroAnim
                // removes it.
                ctr.ShowOrHide(false);
            }
        }

        // UpdatePos
        private void UpdatePos()
        {
            // Layer 0 holds the neighbour nodes, layer 1 the bases, and layer 3 the icons and next
            // markers, so each part of every tile is grouped into a shared layer.
            this.transform.localPosition = this.uiCtr.GetPos(this.pos);
            this.traNeighboursParent.SetParent(this.uiCtr.GetLayarTra(0), true); // 邻居
            this.btnCube.transform.SetParent(this.uiCtr.GetLayarTra(1), true);// 底座
            this.btnEventIcon.transform.SetParent(this.uiCtr.GetLayarTra(3), true);// 图标
            this.traNext.SetParent(this.uiCtr.GetLayarTra(3), true);// 下一关 
        }

        // 是否显示Mask
        private void ShowOrHideMask(bool _Show)
        {
            // true deactivates the mask and returns it under btnCube at its recorded local
            // position; false activates it under the mask UI root.
            if (_Show)
            {
                this.imgMask.gameObject.SetActive(false);
                this.imgMask.transform.SetParent(this.btnCube.transform);
                this.imgMask.transform.localPosition = this.maskLocalPos;
                this.imgMask.transform.localScale = Vector3.one;
            }
            else
            {
                // The position is read in uiCtr's local space before the reparent and then written
                // as the local position under the mask root.
                Vector3 wPos = this.uiCtr.transform.InverseTransformPoint(this.imgMask.transform.position);
                this.imgMask.gameObject.SetActive(true);
                this.imgMask.color = Color.white;
                this.imgMask.transform.SetParent(QTool.GetMaskUIRoot());
                this.imgMask.transform.localPosition = wPos;
                this.imgMask.transform.localScale = Vector3.one;
            }
        }

        // 点击事件
        private void BtnCubeClick()
        {
            DreamPlayerMng dream = Singleton<DreamPlayerMng>.Instance;
            // Taps are refused with a message while current HP is zero or below.
            if (dream.GetCurHp() <= 0)
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("非法操作");
                return;
            }

            if (this.date.EventData == null)
            {
                return;
            }

            eMapEventState state = this.date.EventData.State;
            eMapEventType type = this.date.EventData.Type;
            // For battle events, an opened event above the player's level asks for confirmation
            // first. For example, player level 5 against a level 8 opened Boss shows the dialog,
            // and RealClick runs only if "战!" is chosen.
            if (type == eMapEventType.Fighting || type == eMapEventType.RangeHero || type == eMapEventType.Boss)
            {
                int level = dream.GetLevel();
                int hardLevel = this.date.EventData.BattleInfo.level;
                if (level < hardLevel && state == eMapEventState.Opened)
                {
                    string info = "敌人的" + QExtend.ChangeStrColor("等级修为", "#59E800FF") + "远胜于少年，少年会如何选择?";
                    CommonSureUICtr.ShowInfo(info, "战!", delegate ()
                    {
                        this.RealClick(state);
                    }, true, "暂避锋芒");
                }
                else
                {
                    RealClick(state);
                }
            }
            else
            {
                RealClick(state);
            }

            // Boss
            if (type == eMapEventType.Boss && state == eMapEventState.FinshSusNoClick)
            {
                // A finished boss also advances the floor, since RealClick does nothing for this
                // state: it only handles Opened and FinshSusCanClick.
                this.BtnNextClick();
            }
        }

        // 真正的点击-s
        private void RealClick(eMapEventState state)
        {
            DreamPlayerMng dream = Singleton<DreamPlayerMng>.Instance;
            switch (state)
            {
                case eMapEventState.Opened:
                    // When OpFoodAnim returns true, the event fires with argument 1 and no HP is
                    // taken.
                    bool isOp = MonoSingleton<DreamMapMng>.Instance.OpFoodAnim(-1, (int)eMapEffectType.card);

                    // 立刻触发
                    if (isOp)
                    {
                        MonoSingleton<DreamMapMng>.Instance.MapEventClick(this.date, 1);
                    }
                    else
                    {
                        int maxHp = Singleton<DreamPlayerMng>.Instance.GetMaxHp();
                        // The HP cost is 10% of max HP, or 20% with the hpUp affix, passed through
                        // FloatCelling. For example, a max HP of 95 gives 9.5, or 19 with the
                        // affix, before that call.
                        float mu = 0.1f;
                        if (MonoSingleton<DreamMapMng>.Instance.HaveMapAffixValue((int)eMapEffectType.hpUp))
                        {
                            mu = 0.2f;
                        }
                        int hp = QTool.FloatCelling(maxHp * mu);
                        Singleton<DreamPlayerMng>.Instance.OpCurHp(hp);
                        // If the cost leaves HP at zero or below, the event is not triggered and
                        // no cost text is shown; the text shows the change as -hp.
                        if (Singleton<DreamPlayerMng>.Instance.GetCurHp() > 0)
                        {
                            MonoSingleton<DreamMapMng>.Instance.MapEventClick(this.date, 0);
                            MonoSingleton<QMoveInfoMng>.Instance.ShowInfoByColor(eMapEventEffectType.CurHp, -hp, "#DF9C1BFF");
                        }                      
                    }
                    // The event is recorded for the current floor on both paths, even when the HP
                    // check stopped the event.
                    int floor = MonoSingleton<DreamMapMng>.Instance.Info.CurFloor;
                    // 道图
                    dream.SeeDreamlandEvent(floor, this.date.EventData.Type);

                    break;
                case eMapEventState.FinshSusCanClick:
                    // A finished, clickable event fires with argument 0 and costs no HP; all other
                    // states do nothing.
                    MonoSingleton<DreamMapMng>.Instance.MapEventClick(this.date, 0);
                    break;
                default:
                    break;
            }
        }

        // Boss点击
        private void BtnNextClick()
        {
            // Only a finished boss advances the floor. This handler is wired to the next-floor
            // animation and is also called from BtnCubeClick.
            if (this.date.EventData.Type == eMapEventType.Boss && this.date.EventData.State == eMapEventState.FinshSusNoClick)
            {
                MonoSingleton<DreamMapMng>.Instance.EnterNextFloor();
            }
        }
    }
}
