/*
 * Runs a scroll-draw screen built on a door animation and nine clickable scroll positions. Opening
 * the doors (SelectTypeClick) tweens them apart and applies the server's per-position state from
 * DrawHeroInfo.Pos. Clicking a position sends a draw request. CallBackHero stores the returned
 * DrawHeroInfo, appends the first result to items and starts IeAnim, which plays a
 * quality-coloured effect and fills the reward slot matching that result's order. IeAnim then
 * either shows a hero panel or, once DrawHeroInfo.Count reaches maxCount, fades the slots and
 * rebuilds the board with one position tinted. The coroutine fields cor and corDraw gate clicks,
 * and Init must run before Enter because every later method uses the objects it looks up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{

    public class DrawUICtr : QUIPanel
    {
        #region Member       
        //门对象
        private Image imgMen1, imgMen2;
        /// <summary>
        /// Curtain images, hidden while the doors are open and shown again by ResetInfo.
        /// </summary>
        private Image imgLian1, imgLian2;
        private GameObject goHero;
        //计数提按钮
        private GameObject goCount;
        /// <summary>
        /// Shown only when the player owns TplHero.secondHero; rechecked on Enter and after every
        /// draw reply.
        /// </summary>
        private Button btnLeave;
        //卷轴抽卡
        private QSpineNormalCtr girl;
        private Text texHeroNum;
        private Text texReelCount;
        //顶部UI
        private Text texDiammon;
        //父物体持有
        private Transform traTop;
        private Transform traButton;
        private Transform traSpine;
        //卷轴对象
        private List<QSpineNormalCtr> listAllPos;
        private List<Button> listBtn;
        //开始结束动画
        private QSpineNormalCtr startSpine, endSpine;
        //抽牌计数
        private int index = -1;
        /// <summary>
        /// Threshold for DrawHeroInfo.Count; at or above it the guaranteed-draw branch runs in
        /// IeAnim and CheckMustHero.
        /// </summary>
        private int maxCount = 9;
        //卡牌组
        private List<JsonItemModel> items;
        //奖励组
        private GoodUICtr[] goods;
        //已选择的卷轴
        private List<int> drawedPos;
        //粒子特效
        private QTexsCtr particle2;
        private List<Sprite> particles = new List<Sprite>();
        //宝箱抽卡
        private Button btnBuy, btnEnter;
        /// <summary>
        /// True from the start of the door tween until its completion callback; blocks a second
        /// AnimInfo and the back button's reset.
        /// </summary>
        private bool isAnim;
        //老系统代码
        //检索原始位置
        private float[] infoOld = new float[2];
        /// <summary>
        /// True while the doors are closed; the back button then leaves the scene instead of
        /// closing the doors.
        /// </summary>
        private bool isPeolple = true;
        //协程
        private Coroutine cor;
        //保底英雄预判断
        private bool preMustHero;
        private Color colorMust = new Color(1f, 0.48f, 0f);
        /// <summary>
        /// Running IeDrawAnimHero, or null; also blocks clicks, and UpdatePanel clears it.
        /// </summary>
        private Coroutine corDraw;

        #endregion

        #region Init
        /// <summary>
        /// Looks up every UI object and wires buttons and events. The door positions are recorded
        /// before any tween moves them. btnParent must have at least nine Button children, because
        /// the listeners below index listBtn from 0 to 8.
        /// </summary>
        public override void Init()
        {
            base.Init();
            imgMen1 = GetImg("imgMen1");
            imgMen2 = GetImg("imgMen2");
            imgLian1 = GetImg("imgLian1");
            imgLian2 = GetImg("imgLian2");
            //父物体持有
            traTop = GetTra("top");
            goCount = GetGo("goCount");
            texReelCount = GetTex("texReelCount");
            //顶上UI
            texDiammon = GetTex("texDiammon");
            traSpine = GetTra("spineEffecr");
            traSpine = GetTra("spineEffect");
            Transform _TraGirl = GetTra("girl");
            // The girl spine loops its "animation" clip until the doors open.
            girl = QSpineMng.Instance.GetNormalAnimObj(eABType.DrawSpine, "danai_SkeletonData", _TraGirl);
            girl.PlayAnim("animation", true);
            texHeroNum = GetTex("texHeroReel");
            btnEnter = InitBtnHaveSound("btnHero", SelectTypeClick);
            btnLeave = InitBtnHaveSound("btnLeave", BtnBackClick);
            //记录原始位置
            infoOld[0] = imgMen1.transform.localPosition.x;
            infoOld[1] = imgMen2.transform.localPosition.x;
            // Inactive children are included; their order is the reward slot order used by
            // GetCurPos and IeAnim.
            goods = GetTra("allItem").GetComponentsInChildren<GoodUICtr>(true);
            for (int i = 0; i < goods.Length; i++)
            {
                goods[i].Init(GoodUICtr.NormalShowInfo);
            }
            items = new List<JsonItemModel>();
            PosRecord();
            InsPeople();

            listBtn = new List<Button>();
            traButton = GetTra("btnParent");
            for (int i = 0; i < traButton.childCount; i++)
            {
                Button _Btn = traButton.GetChild(i).GetComponent<Button>();
                listBtn.Add(_Btn);
            }
            ShowOrHideTopInfo(false);
            // Each listener passes its own index, which is both the listAllPos index and the
            // position sent to the server.
            listBtn[0].AddEventOnBtnHaveSound(() => { BtnLightClick(0); });
            listBtn[1].AddEventOnBtnHaveSound(() => { BtnLightClick(1); });
            listBtn[2].AddEventOnBtnHaveSound(() => { BtnLightClick(2); });
            listBtn[3].AddEventOnBtnHaveSound(() => { BtnLightClick(3); });
            listBtn[4].AddEventOnBtnHaveSound(() => { BtnLightClick(4); });
            listBtn[5].AddEventOnBtnHaveSound(() => { BtnLightClick(5); });
            listBtn[6].AddEventOnBtnHaveSound(() => { BtnLightClick(6); });
            listBtn[7].AddEventOnBtnHaveSound(() => { BtnLightClick(7); });
            listBtn[8].AddEventOnBtnHaveSound(() => { BtnLightClick(8); });

            // Both purchase buttons open the same reel-buying panel.
            btnBuy = InitBtnHaveSound("btnBuy", ReelBuyUICtr.Show);
            InitBtnHaveSound("btnAddCount", ReelBuyUICtr.Show);
            // goReel opens the doors like btnHero; its GameObject becomes goHero, which fades out
            // on opening and carries the particle effect.
            Button btnOpen = InitBtnHaveSound("goReel", SelectTypeClick);
            goHero = btnOpen.gameObject;
            string _StrImg = string.Empty;
            // Loads 24 frames with a zero-padded number: p=7 gives "drawParticle_07", p=12 gives
            // "drawParticle_12".
            for (int p = 0; p < 24; p++)
            {
                _StrImg = "drawParticle_";
                if (p < 10)
                {
                    _StrImg += "0";
                }
                _StrImg += p;
                Sprite _Spr0 = QLoad.LoadSprite(eABType.DrawSprite, _StrImg);
                particles.Add(_Spr0);
            }
            particle2 = InitInfo(goHero.transform, particles);
            // End removes these same three subscriptions.
            QNetMng.Instance.AddEvent(QNetName.CallBack.DrawHeroRes, CallBackHero);
            QEventSingleton.Instance.AddEvent(QEventName.diammonUpdate, UpdateDiammon);
            QEventSingleton.Instance.AddEvent(QEventName.reelUpdate, UpdateReel);
        }
        protected override void End()
        {
            QEventSingleton.Instance.RemoveEvent(QEventName.diammonUpdate, UpdateDiammon);
            QEventSingleton.Instance.RemoveEvent(QEventName.reelUpdate, UpdateReel);
            QNetMng.Instance.RemoveEvent(QNetName.CallBack.DrawHeroRes, CallBackHero);
        }
        /// <summary>
        /// Creates spines chouka01 to chouka09 for i=1..9 and a zero in drawedPos for each, plus
        /// the start and end effect spines. A failure is only logged, so the lists may be left
        /// partly filled.
        /// </summary>
        private void InsPeople()
        {
            try
            {
                listAllPos = new List<QSpineNormalCtr>();
                drawedPos = new List<int>();
                for (int i = 1; i < 10; i++)
                {
                    QSpineNormalCtr _Spine = QSpineMng.Instance.GetNormalAnimObj(eABType.DrawSpine, "chouka0" + i + "_SkeletonData", traSpine);
                    listAllPos.Add(_Spine);
                    drawedPos.Add(0);
                }
                startSpine = QSpineMng.Instance.GetNormalAnimObj(eABType.DrawSpine, "chouka_1_SkeletonData", traSpine);
                startSpine.SetMaterial(eCustomMaterial.Addtive);
                endSpine = QSpineMng.Instance.GetNormalAnimObj(eABType.DrawSpine, "chouka_2_SkeletonData", traSpine);
            }
            catch
            {
                Debug.LogError("图书馆初始化people失败");
            }
        }
        /// <summary>
        /// Builds a child GameObject 1.5x scaled and 20 units above _Tra, playing _Sprs as a
        /// looping additive frame animation.
        /// </summary>
        private QTexsCtr InitInfo(Transform _Tra, List<Sprite> _Sprs)
        {
            GameObject _Go1 = new GameObject("particle1");
            _Go1.transform.SetParent(_Tra);
            _Go1.transform.localScale = Vector3.one * 1.5f;
            _Go1.transform.localPosition = Vector3.up * 20;
            QTexsCtr _Ctr = _Go1.AddComponent<QTexsCtr>();
            _Ctr.SetLoop(true);
            _Ctr.SetSave();
            _Ctr.PlayAnim(_Sprs, null);
            _Ctr.SetMaterial(eCustomMaterial.Addtive);
            return _Ctr;
        }
        #endregion

        #region Enter
        /// <summary>
        /// Returns the panel to the closed-door state and refreshes both counters each time it is
        /// shown.
        /// </summary>
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            ResetInfo();
            UpdateReel();
            UpdateDiammon();
            btnLeave.gameObject.SetActive(Singleton<GamePlayerMng>.Instance.HaveHero(TplHero.secondHero));
        }
        /// <summary>
        /// PosReset(true) tweens the doors back over 0.2s and restores goHero's alpha, which
        /// AnimInfo faded to 0. UpdatePanel then resets the board.
        /// </summary>
        public void ResetInfo()
        {
            preMustHero = false;
            isPeolple = true;
            isAnim = false;
            PosReset(true);
            imgLian1.gameObject.SetActive(true);
            imgLian2.gameObject.SetActive(true);
            girl.gameObject.SetActive(true);
            btnBuy.gameObject.SetActive(true);
            btnEnter.gameObject.SetActive(true);
            goCount.SetActive(false);
            UpdatePanel();
        }
        #endregion

        #region Update
        /// <summary>
        /// Resets all positions and reward slots, restarts the particle animation and clears
        /// corDraw so positions can be clicked again.
        /// </summary>
        public override void UpdatePanel()
        {
            base.UpdatePanel();
            UpdateAllAnim();
            particle2.PlayAnim(particles, null);
            corDraw = null;
        }
        #endregion

        #region Exit
        public override void Exit()
        {
            base.Exit();
            ShowOrHideTopInfo(false);
        }
        #endregion

        #region AnimOperate
        /// <summary>
        /// CheckMustHero runs right away, not after the door tween, so positions are set up while
        /// the doors are still moving.
        /// </summary>
        private void SelectTypeClick()
        {
            goCount.SetActive(true);
            AnimInfo();
            CheckMustHero();
        }
        private void ShowOrHideTopInfo(bool _Show)
        {
            traTop.gameObject.SetActive(_Show);
        }
        //门动画
        private void AnimInfo()
        {
            if (!isAnim)
            {
                isAnim = true;
                isPeolple = false;
                girl.gameObject.SetActive(false);
                imgLian1.gameObject.SetActive(false);
                imgLian2.gameObject.SetActive(false);
                btnBuy.gameObject.SetActive(false);
                btnEnter.gameObject.SetActive(false);
                float _Time0 = 0.2f;
                Image _ImgHero = goHero.GetComponent<Image>();
                _ImgHero.DOFade(0, _Time0).SetEase(Ease.Linear).OnComplete(() => { goHero.SetActive(false); });
                float _Time = 0.5f;
                Sequence _Seq1 = DOTween.Sequence();
                _Seq1.Append(imgMen1.transform.DOLocalMoveX(imgMen1.transform.localPosition.x - 20, _Time + 0.1f).SetEase(Ease.OutCirc));
                _Seq1.Append(imgMen1.transform.DOLocalMoveX(imgMen1.transform.localPosition.x - 700, _Time + 0.1f).SetEase(Ease.InCirc));
                Sequence _Seq2 = DOTween.Sequence();
                _Seq2.Append(imgMen2.transform.DOLocalMoveX(imgMen2.transform.localPosition.x + 20, _Time + 0.1f).SetEase(Ease.OutCirc));
                _Seq2.Append(imgMen2.transform.DOLocalMoveX(imgMen2.transform.localPosition.x + 700, _Time + 0.1f).SetEase(Ease.InCirc));
                _Seq2.OnComplete(() =>
                {
                    isAnim = false;
                    int _Count = 0;
                    if (Singleton<GamePlayerMng>.Instance.model.DrawHeroInfo != null)
                    {
                        _Count = Singleton<GamePlayerMng>.Instance.model.DrawHeroInfo.RefreshNum;
                    }
                    MonoSingleton<DialogMng>.Instance.ShowInfo(GetEnterInfo(_Count));
                });
            }
        }
        //进入图书馆
        private List<string> GetEnterInfo(int _Count)
        {
            return new List<string> {
                "少年进入图书馆的第<color=#61AA34FF>" + _Count + "</color>间房。",
                "“每间房都藏着1卷<color=#61AA34FF>神秘卷轴</color>。”门外的少女低声提醒少年。"
            };
        }
        private string GetMustHero()
        {
            return "少年没有发现" + ("神秘卷轴").ChangeStrColor("#59E800FF") + "，他在图书馆里重新搜索了一个下午之后，终于在角落发现了异样。";
        }
        private string GetMiddleHero()
        {
            return "不知是眼光还是运气，少年很快就找到了" + ("神秘卷轴").ChangeStrColor("#59E800FF") + "。";
        }
        //老代码
        private void PosRecord()
        {
            infoOld[0] = imgMen1.transform.localPosition.x;
            infoOld[1] = imgMen2.transform.localPosition.x;
        }
        /// <summary>
        /// With _ShowUI false, as in BtnRefreshClick, goHero stays hidden and only the doors close.
        /// </summary>
        private void PosReset(bool _ShowUI)
        {
            float _Time = 0.2f;
            imgMen1.transform.DOLocalMoveX(infoOld[0], _Time).SetEase(Ease.Linear);
            imgMen2.transform.DOLocalMoveX(infoOld[1], _Time).SetEase(Ease.Linear);
            if (_ShowUI)
            {
                goHero.SetActive(true);
                Color _Color = goHero.GetComponent<Image>().color;
                _Color.a = 1f;
                goHero.GetComponent<Image>().color = _Color;
            }
        }
        #endregion

        #region Draw
        /// <summary>
        /// Clearing items also resets the next reward slot to goods[0].
        /// </summary>
        private void UpdateAllAnim()
        {
            for (int i = 0; i < listAllPos.Count; i++)
            {
                listAllPos[i].PlayAnim("light", true);
                listAllPos[i].ShowOrHide(true);
                listAllPos[i].SetColor(Color.white);
            }
            for (int i = 0; i < listBtn.Count; i++)
            {
                listBtn[i].enabled = true;
            }
            items.Clear();
            for (int i = 0; i < goods.Length; i++)
            {
                goods[i].RemoveGood();
            }
            ShowOrHideTopInfo(true);
        }
        /// <summary>
        /// Ignored while IeAnim or IeDrawAnimHero runs. A missing reel item counts as none. The
        /// position is hidden and its button disabled before the request goes out. The reel count
        /// is not changed here; UpdateReel refreshes it on the reelUpdate event.
        /// </summary>
        private void BtnLightClick(int _Info)
        {
            if (cor != null)
            {
                return;
            }
            if (corDraw != null)
            {
                return;
            }
            bool _HaveGood = false;
            JsonItemModel _Item = Singleton<GamePlayerMng>.Instance.GetGood(TplItem.heroReelId);
            _HaveGood = (_Item != null) ? 0 < _Item.Num : false;
            if (_HaveGood)
            {
                drawedPos[_Info] = 1;
                listBtn[_Info].enabled = false;
                listAllPos[_Info].ShowOrHide(false);
                index = _Info;
                var _Json = new { Type = 1, CostType = 2, Index = _Info };
                QNetMng.Instance.RequreInfo(QNetName.Requre.DrawReq, _Json);
            }
            else
            {
                QMoveInfoMng.Instance.ShowInfo("卷轴数量不足");
            }
        }
        /// <summary>
        /// Waits one frame, then animates the newest result.
        /// </summary>
        private IEnumerator IeAnim()
        {
            yield return 0;
            JsonItemModel _Item = GetCurItem();
            eFiveQuationType _Quality = _Item.GetGoodQuality();
            string _StrAnimColor = string.Empty;
            string _StrPlay = string.Empty;
            // Qualities other than blue, purple and orange use the blue effect.
            switch (_Quality)
            {
                case eFiveQuationType.Blue:
                    _StrAnimColor = "blue";
                    break;
                case eFiveQuationType.Purple:
                    _StrAnimColor = "purple";
                    break;
                case eFiveQuationType.Orange:
                    _StrAnimColor = "orange";
                    break;
                default:
                    _StrAnimColor = "blue";
                    break;
            }
            if (_Quality == eFiveQuationType.Orange || _Quality == eFiveQuationType.Purple)
            {
                Singleton<SharkMng>.Instance.StartShark(3);
            }
            // Every switch branch sets a non-empty colour, so this block runs. For orange at index
            // 3 the name is "ck_orange_04".
            if (!string.IsNullOrEmpty(_StrAnimColor))
            {
                _StrPlay = "ck_" + _StrAnimColor + "_0" + (index + 1);
                startSpine.SetTimeScale(2);
                startSpine.PlayAnim(_StrPlay, false);
                //播放音效
                QAudioSingleton.Instance.PlayEffectAudioByIndex(QAudioName.game_drawCard, 1f);
                yield return new WaitForSeconds(0.3f);
            }
            // The end effect moves to this result's slot, so the third result plays at goods[2].
            GoodUICtr _ClearGood = GetCurPos();
            if (_ClearGood != null)
            {
                endSpine.transform.position = GetCurPos().transform.position;
                endSpine.PlayAnim(_StrAnimColor, false);
            }
            //播放音效
            QAudioSingleton.Instance.PlayEffectAudioByIndex(QAudioName.game_getCardItem, 1f);
            yield return new WaitForSeconds(0.2f);
            if (_Item != null)
            {
                // Shows the new item in its slot, then redraws every slot from items and empties
                // the slots past items.Count.
                GetCurPos().ShowInfo(_Item);
                //添加至顶部位置
                int _Count = items.Count;
                for (int i = 0; i < _Count; i++)
                {
                    goods[i].DoFade(1, 1);
                    goods[i].ShowInfo(items[i]);
                }
                for (int i = _Count; i < goods.Length; i++)
                {
                    goods[i].RemoveGood();
                }
                // At Count >= maxCount (9), IeDrawAnimHero(1) waits 1s, fades the slots over 1s,
                // waits 1s more and rebuilds the board. Below that, only hero results open the
                // hero panel, with BtnSureHero as its callback.
                int _HeroAllNum = Singleton<GamePlayerMng>.Instance.model.DrawHeroInfo.Count;
                if (maxCount <= _HeroAllNum)
                {
                    preMustHero = true;
                    corDraw = StartCoroutine(IeDrawAnimHero(1));
                }
                else if (_Item.GetGoodType() == eGoodType.Hero)
                {
                    int _Id = _Item.GetTplHero().id;
                    HeroShowUICtr.ShowDraw(_Id, BtnSureHero);
                }
            }
            // Cleared only after all waits, so clicks stay blocked for the whole animation.
            cor = null;
        }
        //回调取的物品解析
        private void CallBackHero(JToken _Token)
        {
            Singleton<QWaitSerUIMng>.Instance.Hide();
            var _ItemsModel = _Token["Result"].ToObject<List<JsonItemModel>>();
            var _DrawModel = _Token["DrawHeroInfo"].ToObject<JsonDrawHeroInfoModel>();
            if (_ItemsModel != null)
            {
                Singleton<GamePlayerMng>.Instance.model.DrawHeroInfo = _DrawModel;
                items.Add(_ItemsModel[0]);
                if (cor != null)
                {
                    StopCoroutine(cor);
                }
                cor = StartCoroutine(IeAnim());
            }
            // A draw may grant secondHero, so the leave button is re-evaluated on every reply.
            btnLeave.gameObject.SetActive(Singleton<GamePlayerMng>.Instance.HaveHero(TplHero.secondHero));
        }
        /// <summary>
        /// Newest result, or null when nothing has been drawn since the last reset.
        /// </summary>
        private JsonItemModel GetCurItem()
        {
            if (0 < items.Count)
            {
                return items[items.Count - 1];
            }
            return null;
        }
        /// <summary>
        /// Slot index is items.Count - 1, so the n-th result of a round goes to goods[n-1].
        /// </summary>
        private GoodUICtr GetCurPos()
        {
            if (0 < items.Count)
            {
                return goods[items.Count - 1];
            }
            return null;
        }
        //拿到物品确认后的刷新
        private void BtnSureHero()
        {
            if (Singleton<GamePlayerMng>.Instance.model.DrawHeroInfo.Count <= 0)
            {
                if (preMustHero)
                {
                    BtnRefreshClick();
                }
                else
                {
                    MonoSingleton<DialogMng>.Instance.ShowInfo(GetMiddleHero(), BtnRefreshClick);
                }
            }
            preMustHero = false;
        }
        //离开按钮
        private void BtnBackClick()
        {
            if (isPeolple)
            {
                MonoSingleton<QApp>.Instance.EnterScene(eSceneType.Game, null);
            }
            else if (!isAnim)
            {
                ResetInfo();
            }
        }
        /// <summary>
        /// Resets the board, closes the doors over 0.2s and reopens them after 0.5s. Only AnimInfo
        /// runs, not CheckMustHero.
        /// </summary>
        private void BtnRefreshClick()
        {
            UpdateAllAnim();
            PosReset(false);
            QTool.WaitTime(0.5f, AnimInfo);
        }
        private bool MustHightQuaHero()
        {
            return maxCount <= Singleton<GamePlayerMng>.Instance.model.DrawHeroInfo.Count;
        }
        /// <summary>
        /// Pos holds the server's state per position: 0 means available, any other value means
        /// taken and hidden. In the guaranteed case the index from QTool.RangeInt(_Count) is shown,
        /// enabled and tinted colorMust, and the other positions keep their state.
        /// </summary>
        private void CheckMustHero()
        {
            int _Count = listAllPos.Count;
            List<int> _ListInfo = Singleton<GamePlayerMng>.Instance.model.DrawHeroInfo.Pos;
            for (int i = 0; i < _ListInfo.Count; i++)
            {
                if (_ListInfo[i] == 0)
                {
                    listAllPos[i].ShowOrHide(true);
                    listBtn[i].enabled = true;
                    listAllPos[i].SetColor(Color.white);
                }
                else
                {
                    listBtn[i].enabled = false;
                    listAllPos[i].ShowOrHide(false);
                }
            }
            if (MustHightQuaHero())
            {
                MonoSingleton<DialogMng>.Instance.ShowInfo(GetMustHero());
                int _Index = QTool.RangeInt(_Count);
                listAllPos[_Index].ShowOrHide(true);
                listBtn[_Index].enabled = true;
                listAllPos[_Index].SetColor(colorMust);
            }
        }
        //抽取完成后物品动画操作
        private IEnumerator IeDrawAnimHero(float _Timer)
        {
            yield return new WaitForSeconds(_Timer);
            for (int i = 0; i < goods.Length; i++)
            {
                goods[i].DoFade(0, _Timer);
            }
            yield return new WaitForSeconds(_Timer);
            UpdateAllAnim();
            CheckMustHero();
            corDraw = null;
        }
        //钻石被修改
        private void UpdateDiammon()
        {
            if (texDiammon != null)
            {
                texDiammon.text = Singleton<GamePlayerMng>.Instance.model.Diamond + "";
            }
        }
        //卷轴被修改
        private void UpdateReel()
        {
            int _Count = Singleton<GamePlayerMng>.Instance.GetGoodNum(TplItem.heroReelId);
            if (texReelCount != null)
            {
                texReelCount.text = _Count.ToString();
                texHeroNum.text = _Count.ToString();
            }
        }
        #endregion
    }
}
