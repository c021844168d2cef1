/*
 * Shows a hero's meridian board: a line of Ren points, a line of Du points and one final point,
 * each drawn by a MaiItemUICtr. Init loads a sprite set per meridian type, hands it and a shared
 * click handler to every item, registers for the meridian-open event and adds a frame-animation
 * controller. Enter asks the hero model, owned or template-built, for each point's opened and
 * openable state. A click either opens a popup to open the point or shows its bonuses, and the
 * open event plays the completion animation on the matching item. The static helpers report
 * whether an owned hero has a point it can open with the goods it currently holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class GameHeroRightMaiUICtr : GameHeroRightCommonUICtr
    {
        /// <summary>
        /// 人脉每一线个数
        /// </summary>
        public static int maiLength = 10;
        /// <summary>
        /// 任脉界面列表
        /// </summary>
        private MaiItemUICtr[] renArray;
        /// <summary>
        /// 督脉界面列表
        /// </summary>
        private MaiItemUICtr[] duArray;
        /// <summary>
        /// 最终脉界面列表
        /// </summary>
        private MaiItemUICtr last;
        /// <summary>
        /// 状态列表
        /// </summary>
        private Dictionary<eHeroMaiType, List<Sprite>> dicMaiInfo;
        /// <summary>
        /// 英雄Id
        /// </summary>
        private int heroId;
        /// <summary>
        /// 动画播放控制器
        /// </summary>
        private QTexsCtr animCtr;
        /// <summary>
        /// 图片后缀
        /// </summary>
        private List<string> strInfo;

        public GameHeroRightMaiUICtr()
        {
            // Suffixes used by LoadMaiSprite. Their order sets the list slots that MaiItemUICtr
            // reads: 0 is the background, 1 the rotating ring and 2 the finished image.
            strInfo = new List<string> { "Bg", "Rotate", "Finsh" };
        }

        public override void Init()
        {
            Transform trans = GetGo("Ren").transform;
            renArray = trans.GetComponentsInChildren<MaiItemUICtr>();
            trans = GetGo("Du").transform;
            duArray = trans.GetComponentsInChildren<MaiItemUICtr>();
            last = GetGo<MaiItemUICtr>("LastMai");
            // Sprites must be loaded before the items are initialised, because each item's Init
            // reads slots 0 to 2 of its type's list.
            LoadMaiSprite();
            // The final point is given index -1 here, but Enter and the open event address it with
            // index 0.
            last.Init(eHeroMaiType.Lase, -1, dicMaiInfo[eHeroMaiType.Lase], BtnMaiClick);
            for (int i = 0; i < renArray.Length; i++)
                renArray[i].Init(eHeroMaiType.Ren, i, dicMaiInfo[eHeroMaiType.Ren], BtnMaiClick);
            for (int i = 0; i < duArray.Length; i++)
                duArray[i].Init(eHeroMaiType.Du, i, dicMaiInfo[eHeroMaiType.Du], BtnMaiClick);
            // Registered here and removed in End.
            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.HeroMaiOpen, EventMaiOpen);
            animCtr = gameObject.AddComponent<QTexsCtr>();
            animCtr.SetSave();
            animCtr.SetNoNativeSize(2);
            base.Init();
        }

        public override void End()
        {
            base.End();
            MonoSingleton<QEventSingleton>.Instance.RemoveEvent(QEventName.HeroMaiOpen, EventMaiOpen);
        }

        /// <summary>
        /// 加载脉络图片
        /// </summary>
        private void LoadMaiSprite()
        {
            dicMaiInfo = new Dictionary<eHeroMaiType, List<Sprite>>();
            string str = string.Empty;
            Sprite spr = null;
            eHeroMaiType type = eHeroMaiType.None;
            int i, j, k;
            // Enum values 1 to 3 each get a list of sprites named "heroMai" plus the type name
            // plus a suffix; for example, Ren with "Bg" gives "heroMaiRenBg". Sprites that fail to
            // load are skipped, so later sprites move into earlier slots.
            for (i = 1; i < 4; i++)
            {
                type = (eHeroMaiType)i;
                dicMaiInfo.Add(type, new List<Sprite>());
                for (j = 0; j < strInfo.Count; j++)
                {
                    str = "heroMai" + type.ToString() + strInfo[j];
                    spr = QLoad.LoadSprite(eABType.GameSpriteHeroMai, str);
                    if (spr != null)
                        dicMaiInfo[type].Add(spr);
                }
            }
            // Animation frames are appended after the static sprites for values 1 and 2, counting
            // down from 19 to 1 with two-digit numbers, for example "maiAnimRen19" down to
            // "maiAnimRen05" and then "maiAnimRen01". Ren frames are also appended to the Lase
            // list, so the final point plays the Ren animation.
            for (i = 1; i < 3; i++)
            {
                type = (eHeroMaiType)i;
                for (k = 19; 0 < k; k--)
                {
                    str = "maiAnim" + type.ToString();
                    if (k < 10)
                        str += "0" + k;
                    else
                        str += k.ToString();
                    spr = QLoad.LoadSprite(eABType.GameSpriteHeroMai, str);
                    if (spr != null)
                    {
                        if (type == eHeroMaiType.Ren)
                            dicMaiInfo[eHeroMaiType.Lase].Add(spr);
                        dicMaiInfo[type].Add(spr);
                    }
                }
            }
        }

        /// <summary>
        /// 进入
        /// </summary>
        /// <param name="_HeroId">英雄Id</param>
        public override void Enter(int _HeroId)
        {
            base.Enter(_HeroId);
            heroId = _HeroId;

            GameHeroModel hero = GetGameHeroModel(heroId);
            // The final point's state and openability are queried at index 0.
            last.UpdateInfo(hero.GetMaiState(eHeroMaiType.Lase, 0), hero.MaiCanOpen(eHeroMaiType.Lase, 0));
            for (int i = 0; i < renArray.Length; i++)
                renArray[i].UpdateInfo(hero.GetMaiState(eHeroMaiType.Ren, i), hero.MaiCanOpen(eHeroMaiType.Ren, i));
            for (int i = 0; i < duArray.Length; i++)
                duArray[i].UpdateInfo(hero.GetMaiState(eHeroMaiType.Du, i), hero.MaiCanOpen(eHeroMaiType.Du, i));
        }

        /// <summary>
        /// 经脉点击
        /// </summary>
        /// <param name="_Open">是否已打通</param>
        /// <param name="_Type">经脉类型</param>
        /// <param name="_Index">列表索引</param>
        private void BtnMaiClick(bool _Open, eHeroMaiType _Type, int _Index)
        {
            // A point that is not yet opened opens the meridian popup, passing the hero id, type
            // and index, but only for an owned hero; otherwise a notice is shown. An opened point
            // shows its localised name followed by its bonuses in a confirm dialog.
            if(!_Open)
            {
                if (Singleton<GamePlayerMng>.Instance.HaveHero(heroId))
                {
                    MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.GameUIPrefab, QUIName_Game.MeridianOpenUICtr.ToString(), heroId, _Type, _Index);
                }
                else
                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("未拥有武侠，无法打通经脉");
            }
            else
            {
                string str = QLangeage.GetMaiStr(_Type, _Index) + ":";
                str += MeridianMeridianUICtr.MeridianProps(heroId, _Type, _Index);
                CommonSureUICtr.ShowInfo(str, "确定", null, true, string.Empty, null, true);
            }
        }

        private void EventMaiOpen(object _Info)
        {
            // The payload is read as a list of hero id, meridian type value and point index, and
            // events for any other hero are ignored.
            List<int> info = _Info as List<int>;
            int id = info[0];
            if (heroId == id)
            {
                eHeroMaiType type = (eHeroMaiType)info[1];
                int index = info[2];
                MaiItemUICtr[] arr = null;
                switch (type)
                {
                    case eHeroMaiType.Ren:
                        arr = renArray;
                        break;
                    case eHeroMaiType.Du:
                        arr = duArray;
                        break;
                    case eHeroMaiType.Lase:
                        // The final point is wrapped in a one-item array so the same arr[index]
                        // lookup works; the index sent for it must therefore be 0.
                        arr = new MaiItemUICtr[] { last };
                        break;
                    default:
                        break;
                }
                Image img = arr[index].GetImgFinsh();
                List<Sprite> spr = dicMaiInfo[type];
                // Plays the type's sprite list on the item's finished image at 0.02 seconds per
                // frame; when it ends, the item's AnimFinsh restores the finished sprite, native
                // size and scale.
                animCtr.SetTimer(0.02f);
                animCtr.SetFinsh(arr[index].AnimFinsh);
                animCtr.PlayAnim(spr, img, 3);
            }
        }

        /// <summary>
        /// 查找英雄队伍是否有可以打通经脉
        /// </summary>
        /// <param name="_Id">英雄模板Id</param>
        /// <returns>true:有，false:沒有</returns>
        public static bool ArmyHaveInfo(int _Id)
        {
            // Only heroes in the current army are checked; any other hero returns false without
            // looking at its meridians.
            bool b = Singleton<GamePlayerMng>.Instance.GetArmyHeroIds().Contains(_Id);
            if (b)
                b = HaveInfo(_Id);
            return b;
        }

        /// <summary>
        /// 查找英雄是否有可以打通经脉
        /// </summary>
        /// <param name="_Id">英雄模板Id</param>
        /// <returns>true:有，false:沒有</returns>
        public static bool HaveInfo(int _Id)
        {
            // Only the first Ren point that is closed but openable is checked against goods. If it
            // cannot be paid for, the Du line is tried the same way, and then the final point. For
            // example, with Ren points 0 to 2 opened and point 3 openable, point 3's cost alone
            // decides the Ren step.
            bool b = false;
            GameHeroModel hero = Singleton<GamePlayerMng>.Instance.GetHero(_Id);
            if (hero != null)
            {
                b = false;
                eHeroMaiType type = eHeroMaiType.None;
                int index = -1;
                for (int i = 0; i < maiLength; i++)
                {
                    b = !hero.GetMaiState(eHeroMaiType.Ren, i) && hero.MaiCanOpen(eHeroMaiType.Ren, i);
                    if (b)
                    {
                        type = eHeroMaiType.Ren;
                        index = i;
                        break;
                    }
                }
                // When no Ren point qualifies, type stays None and index stays -1, and that pair
                // is passed to CanOpen unchanged.
                b = CanOpen(hero, type, index);
                if (b)
                    b = true;
                else
                {
                    for (int i = 0; i < maiLength; i++)
                    {
                        b = !hero.GetMaiState(eHeroMaiType.Du, i) && hero.MaiCanOpen(eHeroMaiType.Du, i);
                        if (b)
                        {
                            type = eHeroMaiType.Du;
                            index = i;
                            break;
                        }
                    }
                    // If no Du point qualifies, type and index keep whatever values the Ren step
                    // left.
                    b = CanOpen(hero, type, index);
                    if (b)
                        b = true;
                    else
                    {
                        // The final point is checked only while it is not yet opened.
                        b = !hero.GetMaiState(eHeroMaiType.Lase, 0) && CanOpen(hero, eHeroMaiType.Lase, 0);
                        if (b)
                        {
                            b = true;
                        }
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// 查找英雄的该经脉是否可以打通
        /// </summary>
        /// <param name="_Model">英雄模型</param>
        /// <param name="_Type">经脉类型</param>
        /// <param name="_Index">列表索引</param>
        /// <returns>true:有，false:沒有</returns>
        private static bool CanOpen(GameHeroModel _Model, eHeroMaiType _Type, int _Index)
        {
            // Returns false for a null model, for a point MaiCanOpen rejects, or when no consume
            // table exists. Otherwise every [item id, count] pair must be covered by the goods
            // held.
            bool b = true;
            if (_Model == null)
            {
                b = false;
                return b;
            }
            b = _Model.MaiCanOpen(_Type, _Index);
            if (!b)
                return b;
            int[][] consume = TplHero.GetMeridianConsume(_Model.GetId(), _Type, _Index);
            if (consume != null)
            {
                for (int i = 0; i < consume.Length; i++)
                {
                    int[] info = consume[i];
                    int id = info[0];
                    JsonItemModel goods = Singleton<GamePlayerMng>.Instance.GetGood(id);
                    int num = goods == null ? 0 : goods.Num;
                    // A good the player does not hold counts as 0; for example, a cost of 5 with 3
                    // held fails and stops the loop.
                    b = info[1] <= num;
                    if (!b)
                    {
                        b = false;
                        break;
                    }
                }
            }
            else
                b = false;
            return b;
        }
    }
}
