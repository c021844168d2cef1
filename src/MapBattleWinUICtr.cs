/*
 * Shows the battle-victory popup for a map event, plays its entrance animation, and on confirm
 * takes the player back out of battle. OpInfo opens the panel and calls SetInfo. SetInfo stores
 * the event and mode, grants the fixed experience and gold reward only in normal battles, and
 * restarts the IeAnim coroutine. The confirm button stays hidden until IeAnim finishes.
 * BtnSureClick then picks the tutorial exit or NormalSure, where boss and fighting events first
 * run a special card effect whose callback leaves the battle. curData and isNormal are written by
 * SetInfo and read by the later steps.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace JiangHu
{
    public class MapBattleWinUICtr : QUIPanel
    {
        UnityEngine.UI.Image imgAnim;                   // 动画//过滤器
        UnityEngine.UI.Button btnSure;                  // 确定
        UnityEngine.UI.Text texGold;                    // 有多少钱
        UnityEngine.UI.Text texExp;                     // 有多少经验
        GameObject goBg;
        GameObject goPeople;
        GameObject goItem1;
        GameObject goItem2;
        /// <summary>
        /// Handle of the running IeAnim. SetInfo stops it before starting a new one, and IeAnim
        /// clears it when it finishes.
        /// </summary>
        Coroutine cor;
        /// <summary>
        /// Frames loaded once in InitAnim and handed to ctr each time IeAnim reaches the victory
        /// flash.
        /// </summary>
        List<Sprite> anims;
        QTexsCtr ctr;       // 控制器

        UnityEngine.UI.Text texDesc;   // 文字

        #region 私有字段 

        private MapEventData curData;


        /// <summary>
        /// Written by SetInfo. False selects the tutorial path in BtnSureClick, skips the rewards,
        /// and keeps goItem1 and goItem2 hidden.
        /// </summary>
        private bool isNormal = true;

        #endregion


        public override void Init()
        {
            base.Init();
            texGold = GetTex("TexGold");
            texExp = GetTex("TexExp");
             btnSure = InitBtnHaveSound("BtnSure", BtnSureClick);

            goBg = GetGo("goBg");
            goPeople = GetGo("goPeople");
            goItem1 = GetGo("goItem1");
            goItem2 = GetGo("goItem2");
            texDesc = GetTex("texDesc");
            InitAnim();
        }

        private void InitAnim()
        {
            imgAnim = GetImg("imgAnim");
            imgAnim.material = MaterialTool.GetMaterial(eCustomMaterial.Addtive);
            // Stays hidden until ctr plays the frame sequence in IeAnim.
            imgAnim.enabled = false;

            // 先加载图片
            anims = new List<Sprite>();
            var name = string.Empty;
            for (int i = 1; i < 13; i++)
            {
                // Builds two-digit padded names, so i = 1 gives "shengliguangxiao01" and i = 12
                // gives "shengliguangxiao12".
                name = "shengliguangxiao" + (i < 10 ? ("0" + i) : i.ToString());
                Sprite sp = QLoad.LoadSprite(eABType.DreamSprite, name);
               
                anims.Add(sp);
            }

            ctr = imgAnim.gameObject.AddComponent<QTexsCtr>();
            ctr.SetTimer(0.02f);
            ctr.SetSave();
            ctr.SetNoNativeSize(2);
        }

        /// <param name="_MapEventData"> 地图事件的信息</param>
        /// <param name="_Normal">  true 是普通的战斗 false 是新手关 </param>
        public void SetInfo(MapEventData _MapEventData, bool _Normal)
        {
            curData = _MapEventData;
            isNormal = _Normal;
            if (isNormal)
            {
                // 执行这里的原因  在战斗内没有结束回调 而且这里的战斗结束界面是用过上进来的 所以不能在这里结束 需要另外的打开 而且这个是UI奖励
                // 但是框架那边给的都是失败 所以还是这里随便吧
                UpdateInfo();
            }
            texDesc.text = GetWinDesc();
            // Stopping the previous run keeps two IeAnim coroutines from driving the same objects
            // when SetInfo is called again while the animation is still playing.
            if (cor != null)
            {
                StopCoroutine(cor);
            }
            cor = StartCoroutine(IeAnim());
        }


        private string GetWinDesc()
        {
            // Integer division halves the round counter, rounding up: CurRound 5 gives (5+1)/2 =
            // 3, and CurRound 4 gives 5/2 = 2.
            var round = (DreamBattleMng.Instance.CurRound + 1) / 2;
            string desc = "在与敌人大战了" + QExtend.ChangeStrColor(round, "#59E800FF") + "个回合之后，少年终于获得了胜利。";
            return desc;
        }

        #region 对数据的处理

        private void UpdateInfo()
        {
            // Marks the event finished before the rewards are given. The map event itself is
            // closed later by RealSureClick when the player confirms.
            curData.FinshEvent(eMapEventState.FinshSusNoClick);
            // 战斗奖励 固定是经验和金钱
            MapBattteInfo info = curData.BattleInfo;
            DreamPlayerMng player = Singleton<DreamPlayerMng>.Instance;
            // Runs only for normal battles, so in tutorial mode these labels keep whatever text
            // they already had.
            texExp.text = info.exp.ToString();
            texGold.text = info.dropGold.ToString();
            // 处理他
            MonoSingleton<DreamMapMng>.Instance.OpGoldAnim(info.dropGold, 0);
            player.AddExp(info.exp);
            // 如果有祭坛  添加一个额外的随机物品掉落
            if (player.GetAltarEffect() == eMapEventEffectType.FinshEventGetFood)
            {
                // 战斗结束给后一个食物掉落
                MonoSingleton<DreamMapMng>.Instance.OpFoodAnim(1, 1);
            }
        }

        private void BtnSureClick()
        {
            if (isNormal)
            {
                NormalSure();
            }
            else
            {
                TutorialLevel();
            }
           
        }



        /// <summary>
        /// Skips NormalSure's card effects and FinshMapEvent. It leaves the battle and notifies
        /// TutorialLevelMng instead.
        /// </summary>
        private void TutorialLevel()
        {
            MonoSingleton<DreamBattleMng>.Instance.Exit(false);
            Singleton<TutorialLevelMng>.Instance.BattlingFinsh();
            
        }

        private void NormalSure()
        {

            // Boss and Fighting events pass RealSureClick to DealSpecialEventEffect inside a
            // callback, so leaving the battle happens when that callback runs. Other event types
            // leave at once.
            var type = curData.Type;
           
            // BOSS胜利卡牌会基础一个卡牌 小怪获得一个卡牌
            if (type == eMapEventType.Boss)
            {
                MonoSingleton<MapEventDealMng>.Instance.DealSpecialEventEffect(eMapEventEffectType.findHightCard, (_Str) => {
                    // 得到上级卡牌
                    RealSureClick();
                    if (!string.IsNullOrEmpty(_Str))
                    {
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(_Str);
                    }
                }, null);

                // 残缺法印扣除卡牌
                var count = QTool.FloatCelling(MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(24));
                // The number of cards to remove comes from map affix 24, and only a positive count
                // removes anything.
                if (0 < count)
                {
                    var list = Singleton<DreamPlayerMng>.Instance.GetAllCard();
                    // 随机的数字 给到的是位置
                    var lastList = QTool.RangeIntMore(list.Count, count);
                    for (int i = 0; i < lastList.Count; i++)
                    {
                        var chaIndex = lastList[i];
                        var ele = list[chaIndex];
                        // Null entries are skipped without a replacement, so fewer than count
                        // cards can be lost.
                        if (ele != null)
                        {
                            // 给图片展示
                            var cha = "失去 " + QLangeage.TranInfoToStr(ele);
                            MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(cha);
                            Singleton<DreamPlayerMng>.Instance.RemoveCardInfo(ele);
                        }
                    }
                }

                // 仙境法印增幅
                if (MonoSingleton<DreamMapMng>.Instance.HaveMapAffixValue(16))
                {
                    var id = Singleton<CardLoadMng>.Instance.SpawnCardRangeByXianJing();
                    // Only a positive id spawns a card and plays its add animation.
                    if (0 < id)
                    {
                        // 生成一张权限范围内的卡牌
                        var card = Singleton<CardLoadMng>.Instance.SpawnCard(id);
                        MonoSingleton<DreamMapMng>.Instance.AddCardAnim(card);
                    }
                }
            }
            else if (type == eMapEventType.Fighting)
            {
                MonoSingleton<MapEventDealMng>.Instance.DealSpecialEventEffect(eMapEventEffectType.find3Card, (_Str) => {
                    RealSureClick();
                    if (!string.IsNullOrEmpty(_Str))
                    {
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(_Str);
                    }
                }, null);
            }
            else
            {
                RealSureClick();
            }
        }

        /// <summary>
        /// Shared finish step for every normal event type: leave the battle, then close the map
        /// event.
        /// </summary>
        private void RealSureClick()
        {
            MonoSingleton<DreamBattleMng>.Instance.Exit(false);
            MonoSingleton<DreamMapMng>.Instance.FinshMapEvent();
        }
        #endregion

        #region 全局静态方法

        /// <param name="_MapEventData"> 地图事件的信息</param>
        /// <param name="_Normal">  true 是普通的战斗 false 是新手关 </param>
        public static void OpInfo(MapEventData _MapEventData, bool _Normal)
        {
            // The cast assumes the opened popup is a MapBattleWinUICtr. SetInfo then fills it and
            // starts the animation.
            var info = QUISingleton.Instance.OpenPopup(eABType.UIPrefab, QUIName_Dream.MapBattleWinUICtr.ToString()) as MapBattleWinUICtr;

            info.SetInfo(_MapEventData, _Normal);

            // Passes null to the music channel, then plays the victory sound effect at volume 1.
            MonoSingleton<QAudioSingleton>.Instance.PlayMusicAudio(null);
            MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_win, 1f);

        }

        #endregion
        #region 做动画了

        // 花式动画
        IEnumerator IeAnim()
        {
            // Keeps the background's original y and z, so only x changes.
            var pos = goBg.transform.localPosition;

            // 初始化一些数据效果
            goPeople.SetActive(false);
            goItem1.SetActive(false);
            goItem2.SetActive(false);
            btnSure.gameObject.SetActive(false);
            // Places the background at Screen.width + 100 on x and yields one frame before it
            // slides to x = 0 over 0.1 seconds.
            pos.x = Screen.width + 100;
            goBg.transform.localPosition = pos;
            yield return 0;
            goBg.transform.DOLocalMoveX(0, 0.1f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(0.15f);
            // Each pop-in sequence is awaited before the next starts. The order is people, then
            // screen shake with the victory frames, then item1, then item2.
            var seq = GoAnim(goPeople.transform, 1.5f, 2.2f, 0.05f, true);
            yield return seq.WaitForCompletion();
            Singleton<SharkMng>.Instance.StartShark(1);
            ctr.PlayAnim(anims, imgAnim);
            yield return new WaitForSeconds(0.3f);
            // In tutorial mode the items stay hidden but their sequences still run, so the button
            // appears after the same delay.
            seq = GoAnim(goItem1.transform, 1.8f, 2f, 0.02f, isNormal);
            yield return seq.WaitForCompletion();
            seq = GoAnim(goItem2.transform, 1.8f, 2f, 0.02f, isNormal);
            yield return seq.WaitForCompletion();
            btnSure.gameObject.SetActive(true);
            // Sets x to exactly 0 before the button becomes usable.
            pos = goBg.transform.localPosition;
            pos.x = 0;
            goBg.transform.localPosition = pos;
            // Clearing cor tells SetInfo there is no running animation left to stop.
            cor = null;
        }

        // 从大到小的效果
        private Sequence GoAnim(Transform _Go, float _Start, float _End, float _Timer, bool _Show)
        {
            // Builds a grow, hold, shrink sequence. For goPeople (1.5, 2.2, 0.05) the scale goes
            // from 1.5 to 2.2 over 0.15 seconds, holds for 0.05 seconds, then drops to 1 over 0.05
            // seconds.
            _Go.gameObject.SetActive(_Show);
            _Go.localScale = Vector3.one * _Start;
            var seq = DOTween.Sequence();
            var tweener = _Go.DOScale(_End, _Timer * 3).SetEase(Ease.OutCubic);
            seq.Append(tweener);

            int i = 0;

            // A tween on a local int whose only effect is a pause of _Timer seconds between the
            // two scale tweens.
            tweener = DOTween.To(() => { return i; }, (x) => { i = 10; }, 10, _Timer);
            seq.Append(tweener);

            tweener = _Go.DOScale(1, _Timer).SetEase(Ease.InCubic);
            seq.Append(tweener);
            return seq;
        }
        #endregion


    }
}
