/*
 * Presents a newly obtained hero. The background fades in, a quality-based frame effect and a
 * sound play, and then the hero's Spine model appears and repeats attack and idle until the
 * confirm button closes the panel. ShowNormal opens the popup with a hero id and keeps the
 * instance in static fields; ShowDraw reuses that instance while one is showing and attaches a
 * finish callback. Enter loads the hero's Spine data asynchronously, and RealShow then starts the
 * IeAnim coroutine. Exit stops the coroutine and pending waits, runs the finish callback and
 * clears the showing flag.
 */
using DG.Tweening;
using Spine;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace JiangHu
{
    public class HeroShowUICtr : QUIPanel
    {
        #region ========== 单例 ==========
        /// <summary>
        /// Set by ShowNormal and cleared in Exit; lets ShowDraw skip opening a second copy.
        /// </summary>
        static bool isShowing = false;

        static HeroShowUICtr uiCtr;
        #endregion

        #region ========== 变量 ==========
        Action delFinsh;

        Transform traSpine;

        QSpineNormalCtr people;
        QSpineNormalCtr effect;

        /// <summary>
        /// Bundle path assigned in Enter and unloaded when the confirm button is clicked.
        /// </summary>
        string bundleName = string.Empty;

        TplHero hero;

        QTexsCtr effectAnimCtr;

        Dictionary<eThreeQuationType, List<Sprite>> dicSpr;

        Text texName;

        List<Graphic> listFade;

        Coroutine cor;

        /// <summary>
        /// Index 0 is the idle loop; index 1 is the attack, played once.
        /// </summary>
        List<string> infoAnim = new List<string> { "standby", "attack" };

        /// <summary>
        /// Id attached to the delayed re-attack, so that Exit can kill it with DOTween.Kill.
        /// </summary>
        string idInfo = "peopleWaitId";
        #endregion

        #region ========== 函数 ==========
        public HeroShowUICtr()
        {

        }

        public override void Init()
        {
            base.Init();

            traSpine = GetTra("spinePeoplePoint");

            texName = GetTex("texName");

            InitBtnHaveSound("btnSure", BtnSureClick);

            Transform _Tra = GetTra("effect");
            effectAnimCtr = _Tra.gameObject.AddComponent<QTexsCtr>();
            effectAnimCtr.SetSave().SetTimer(0.02f);
            dicSpr = new Dictionary<eThreeQuationType, List<Sprite>>();
            eThreeQuationType _Ty = eThreeQuationType.None;
            string _Name = string.Empty;
            Sprite _S = null;
            // Builds frame lists for quality values 1 to 3, loading frames 3 to 25 named after the
            // quality with a two-digit suffix. For example, frame 7 becomes _07 and frame 12
            // becomes _12. Missing sprites are skipped, and no other quality gets a key.
            for (int i = 1; i < 4; i++)
            {
                _Ty = (eThreeQuationType)i;
                dicSpr.Add(_Ty, new List<Sprite>());
                for (int j = 3; j < 26; j++)
                {
                    _Name = _Ty.ToString() + "_";
                    if (j < 10)
                    {
                        _Name += "0" + j;
                    }
                    else
                    {
                        _Name += j;
                    }
                    _S = QLoad.LoadSprite(eABType.DreamAndGameSpriteHeroShow, _Name);
                    if (_S != null)
                    {
                        dicSpr[_Ty].Add(_S);
                    }
                }
            }

            _Tra = GetTra("spineEffectPoint");
            effect = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.DreamAndGameSpineCommon, "wx_sx_SkeletonData", _Tra);
            effect.ShowOrHide(false);

            _Tra = GetTra("bg");
            listFade = new List<Graphic>();
            _Tra.GetGraphics(listFade);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            // Enter clears any callback, so SetFinsh has to be called after the panel has entered.
            this.delFinsh = null;

            if (0 < _Arg.Length)
            {
                Singleton<QWaitSerUIMng>.Instance.Show();

                int _Id = QTool.TranToInt(_Arg[0]);
                hero = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, _Id) as TplHero;

                texName.text = hero.GetName();

                // The wait indicator stays up until the Spine data callback hides it and starts
                // RealShow.
                MonoSingleton<QSpineMng>.Instance.LoadSpineByName(eSceneType.Game, bundleName = "dreamandgame/spine/" + hero.GetSpineName(), hero.GetSpineName() + "_SkeletonData", (asset) =>
                {
                    Singleton<QWaitSerUIMng>.Instance.Hide();
                    RealShow(asset);
                });
            }
        }

        public void SetFinsh(Action _Finsh)
        {
            delFinsh = _Finsh;
        }

        public override void Exit()
        {
            if (cor != null)
            {
                StopCoroutine(cor);
            }

            DOTween.Kill(idInfo, false);

            if (delFinsh != null)
            {
                delFinsh();
            }

            isShowing = false;

            base.Exit();
        }

        void RealShow(SkeletonDataAsset _Data)
        {
            // Background graphics start transparent and reach full alpha in 0.4 seconds, the same
            // delay IeAnim waits before showing the hero.
            for (int i = 0; i < listFade.Count; i++)
            {
                Graphic _G = listFade[i];

                Color _C = _G.color;
                _C.a = 0;
                _G.color = _C;

                _G.DOFade(1, 0.4f).SetEase(Ease.Linear);
            }

            cor = StartCoroutine(IeAnim(_Data));
        }

        void Finsh(QSpineNormalCtr _Ctr, TrackEntry _Entry)
        {
            string _Name = _Entry.Animation.Name;
            // After each attack the hero idles, and 5 seconds later it attacks again, so the two
            // alternate until the panel closes. The null check skips the replay once the confirm
            // button has cleared people.
            if (_Name == infoAnim[1])
            {
                people.PlayAnim(infoAnim[0], true, false);

                QTool.WaitTime(5, () =>
                {
                    if (people != null)
                    {
                        people.PlayAnim(infoAnim[1], false, false);
                    }
                }, idInfo);
            }
        }

        void BtnSureClick()
        {
            try
            {
                if (people != null)
                {
                    GameObject.DestroyObject(people.gameObject);
                }
            }
            catch
            {
                Debug.Log("删除失败");
            }
            // Cleared even if destruction throws, so pending replays find nothing to play.
            people = null;

            MonoSingleton<QSpineMng>.Instance.Unload(bundleName);
            CloseSelf();
        }

        IEnumerator IeAnim(SkeletonDataAsset _Data)
        {
            people = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(_Data, traSpine);
            people.ShowOrHide(false);
            people.SetCompleteFinsh(Finsh);
            // Looks up frames by hero quality, which must be one of the three keys built in Init.
            List<Sprite> _Lis = dicSpr[hero.quality];
            effectAnimCtr.PlayAnim(_Lis);

            MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.common_addhero);

            yield return new WaitForSeconds(0.4f);

            effect.ShowOrHide(true);
            effect.PlayAnim("sx", false, false);

            people.ShowOrHide(true);
            people.PlayAnim(infoAnim[1], false, false);
        }

        public static void ShowNormal(int _Id)
        {
            isShowing = true;

            uiCtr = (HeroShowUICtr)MonoSingleton<QUISingleton>.Instance.OpenPopup(eABType.DreamAndGamePrefab, QUIName_DreamAndGame.HeroShowUICtr.ToString(), ePopupType.None, _Id);
        }

        /// <summary>
        /// While a hero is already showing, no new popup opens and the callback goes to the
        /// instance already on screen.
        /// </summary>
        public static void ShowDraw(int _Id, Action _DelFinsh)
        {
            if (!isShowing)
            {
                ShowNormal(_Id);
            }

            uiCtr.SetFinsh(_DelFinsh);
        }
        #endregion
    }
}
