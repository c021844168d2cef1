/*
 * Queues plain text messages and icon-with-number popups and plays each queue through its own
 * coroutine, starting one item every 0.3 s so several can be on screen at once. A coroutine takes
 * a free item from its pool list or instantiates the prefab under the guide UI root, and the
 * item's completion callback puts it back in the list. corStr and corTex are non-null only while
 * their coroutine runs, so enqueuing starts a coroutine only when its queue is idle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class QMoveInfoMng : MonoSingleton<QMoveInfoMng>
    {
    #region 参数

        /// <summary>
        /// Display time passed to every item this manager shows.
        /// </summary>
        public static float showTime = 1f;
        public static float moveTimer = 0.5f;
        /// <summary>
        /// Fraction of screen height that NormalMoveInfoItem uses as its target Y.
        /// </summary>
        public static float topScale = 0.2f;
        public static float disTimer = 1f;

        #region 原始信息

        private GameObject goNormalPrefab;
        private Queue<string> queNomralInfo = new Queue<string>();
        private List<NormalMoveInfoItem> listNormalGo = new List<NormalMoveInfoItem>();

        #endregion

        #region icon信息

        /// <summary>
        /// Data for one icon popup: sprite, number, color string, scale and whether it has a
        /// background.
        /// </summary>
        public class IconHelpInfo
        {
            public Sprite Spr;
            public int Num;
            public string Color;
            public float scale = 1;
            public bool haveBg;

            public IconHelpInfo(Sprite _Spr, int _Num, string _Color,float _Scale,bool _HaveBg)
            {
                Color = string.Empty;
                Spr = _Spr;
                Num = _Num;
                Color = _Color;
                scale = _Scale;
                haveBg = _HaveBg;
            }
        }

        private GameObject goIconPrefab;
        private Queue<IconHelpInfo> queIconInfo = new Queue<IconHelpInfo>();
        private List<IconMoveInfoItem> listIconGo = new List<IconMoveInfoItem>();

        private Coroutine corStr;
        private Coroutine corTex;

        #endregion

    #endregion

    #region 逻辑

        /// <summary>
        /// Loads both prefabs; each entry point calls it before enqueueing.
        /// </summary>
        private void Init()
        {
            goNormalPrefab = QLoad.LoadGo(eABType.CommonPrefab, "normalMoveItem");
            goIconPrefab = QLoad.LoadGo(eABType.UnlessLoginPrefab, "IconMoveItem");
        }

        public void ShowInfo(string _Str)
        {
            // Null or empty strings are dropped without queueing.
            if (string.IsNullOrEmpty(_Str))
            {
                return;
            }
            Init();
            queNomralInfo.Enqueue(_Str);
            if (corStr == null)
            {
                corStr = StartCoroutine(IeNormalAnim());
            }
        }

        public void ShowApInfo(int _Num)
        {
            Init();
            var tmpSpr = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, "apNum");
            ShowSprAnim(tmpSpr, _Num, "#E35A2CFF", 0.8f);
        }

        public void ShowSprAnim(Sprite _Spr, int _Num, string _Color, float _Scale = 0.8f,bool _HaveBg = false)
        {
            Init();
            queIconInfo.Enqueue(new IconHelpInfo(_Spr, _Num,_Color, _Scale, _HaveBg));
            if (corTex == null)
            {
                corTex = StartCoroutine(IeIconAnim());
            }
        }

        /// <summary>
        /// For Lan the sprite name is HeroMp or HeroAp depending on the player's faction. The
        /// sprite is looked up in the common atlas first, then in the dream sprites.
        /// </summary>
        public void ShowInfoByColor(eMapEventEffectType _Type, int _Info,string _Color)
        {
            Init();
            var tmpName = _Type.ToString();
            if (_Type== eMapEventEffectType.Lan)
            {
                var tmpIsMp = Singleton<DreamPlayerMng>.Instance.GetIsMpFaction();
                tmpName = tmpIsMp ? "HeroMp" : "HeroAp";
            }
            var tmpSpr = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, tmpName);
            if (tmpSpr == null)
            {
                tmpSpr = QLoad.LoadSprite(eABType.DreamSprite, tmpName);
            }
            ShowSprAnim(tmpSpr, _Info, _Color, 0.8f);
        }
        public void ShowInfo(MapEventSelectData _Data, string _Str="")
        {
            var tmpD = MapEventDealMng.IsShowIconMove(_Data);
            // When tmpD[0] is 1 an icon popup is shown, with tmpD[2] as the effect type and
            // tmpD[1] as the number; otherwise the plain string is shown.
            if (tmpD[0] == 1)
            {
                ShowInfoByColor((eMapEventEffectType) tmpD[2], tmpD[1], MapEventDealMng.GetIconColor(_Data.EffectType));
            }
            else
            {
                ShowInfo(_Str);
            }
        }
        public void ShowInfo(JsonCardModel _Card)
        {
            ShowInfo(QLangeage.TranInfoToStr(_Card));
        }
        #endregion
        
        #region 协程合集

        IEnumerator IeNormalAnim()
        {
            // The count is checked again after every wait, so messages queued meanwhile are shown
            // by the same run. The handle is cleared once the queue is empty, so the next ShowInfo
            // starts a new run.
            while (0 < queNomralInfo.Count)
            {
                string tmpStr = queNomralInfo.Dequeue();
                NormalMoveInfoItem item = null;
                if (this.listNormalGo.Count < 1)
                {
                    GameObject tmpGo = GameObject.Instantiate(this.goNormalPrefab,QTool.GetGuideUIRoot());
                    item = tmpGo.AddComponent<NormalMoveInfoItem>();
                }
                else
                {
                    item = this.listNormalGo[0];
                    this.listNormalGo.Remove(item);
                }
                // The completion callback returns the item to the free list.
                item.ShowInfo(tmpStr, showTime, (Item) => { this.listNormalGo.Add(item); });
                yield return new WaitForSeconds(0.3f);
            }
            corStr = null;
        }

        IEnumerator IeIconAnim()
        {
            // Same loop as IeNormalAnim, for icon popups.
            while (0 < queIconInfo.Count)
            {
                IconHelpInfo tmpInfo = queIconInfo.Dequeue();
                IconMoveInfoItem item = null;
                if (this.listIconGo.Count < 1)
                {
                    GameObject tmpGo = GameObject.Instantiate(this.goIconPrefab, QTool.GetGuideUIRoot());
                    item = tmpGo.AddComponent<IconMoveInfoItem>();
                }
                else
                {
                    item = this.listIconGo[0];
                    this.listIconGo.Remove(item);
                }

                item.ShowInfo(tmpInfo, showTime, (Item) => { this.listIconGo.Add(item); });
                yield return new WaitForSeconds(0.3f);
            }
            corTex = null;
        }
        #endregion
    }
}
