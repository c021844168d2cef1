/*
 * Shows a three-choice map event popup, builds its option labels and button layout from the
 * current event template, and turns a click into a cost check, a follow-up template, a battle, a
 * gold wager or a final effect. UpdateInfo stores the template in map and lays out the buttons.
 * Each button goes through ChoiceClick to RealDeal, which either swaps in a new template and
 * reopens the popup, starts a battle, plays up to three wager rounds on template 14, or hands off
 * to deelInfo. deelInfo applies the effect through MapEventDealMng and closes the event. The wager
 * counter and stake live on the instance, and the counter is cleared in Exit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 武侠事件
    /// </summary>
    public class MapFightingUICtr : MapEventUICtr
    {
        protected Text texOne;
        protected Text texTwo;
        protected Text texThree;

        protected Button btnOne;
        protected Button btnTwo;
        protected Button btnThree;

        /// <summary>
        /// Number of wager rounds already played on template 14; RealDeal caps it at 3 and Exit
        /// resets it to 0.
        /// </summary>
        private int count;
        /// <summary>
        /// Stake for the wager rounds, taken from the second column of a rangeGold row before the
        /// switch to template 14.
        /// </summary>
        private int rangGold;            // 金额

        /// <summary>
        /// Only the y of this value is kept: UpdateSelectTexInfo replaces x with minus half the
        /// button width.
        /// </summary>
        private Vector3 startPos;
        public MapFightingUICtr() : base()
        {
            startPos = new Vector3(-270, 130, 0);
        }

        public override void Init()
	    {
            // base.Init runs first, then the three labels and buttons are looked up and bound to
            // ChoiceClick with indices 1 to 3.
            base.Init();
            InitThreeClick();
        }

        public override void Exit()
        {
            base.Exit();

            // Clearing the counter lets the next wager on template 14 start again from round one.
            count = 0;
        }

        public override void UpdateInfo(MapItemData _Data)
        {
            base.UpdateInfo(_Data);

            // If the event has no battle info the lookup throws; the exception is only logged, and
            // map is left as it was for the label layout that follows.
            try
            {
                map = _Data.EventData.BattleInfo.EventMap;
            }
            catch 
            {
                Debug.Log("没有武侠事件");
            }

            UpdateSelectTexInfo();
        }

        protected override void UpdateDescInfo()
        {
            string _Str = string.Empty;

            // Only RangeHero and MainHero events get the template's desc1; every other type leaves
            // the description empty.
            if (eventData.Type == eMapEventType.RangeHero || eventData.Type == eMapEventType.MainHero)
            {
                _Str = eventData.BattleInfo.EventMap.desc1;
            }

            texDesc.text = _Str;
        }

        #region 点击事件
        /// <summary>
        /// Checks the first gold or food cost of the chosen option before acting: a negative gold
        /// or food amount must pass HaveGold or HaveFood, otherwise a not-enough message is shown
        /// and nothing else happens. Options with no such cost, or with a non-negative amount, go
        /// straight to RealDeal.
        /// </summary>
        void ChoiceClick(int _Index)
        {
            int[] _Price = GetPrice(_Index);

            if (_Price != null)
            {
                eMapEventEffectType _Type = (eMapEventEffectType)_Price[0];
                int _Num = _Price[1];
                if (_Num < 0 && _Type == eMapEventEffectType.Gold)
                {
                    // The negative amount itself is passed to the check, e.g. -30 for an option
                    // costing 30 gold.
                    bool _Have = DreamPlayerMng.Instance.HaveGold(_Num);

                    if (_Have)
                    {
                        RealDeal(_Index);
                    }
                    else
                    {
                        QMoveInfoMng.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_Gold) + QLangeage.GetStr(QLangeage.Common_NoEnough));
                    }
                }
                else if (_Num < 0 && _Type == eMapEventEffectType.OpFoodPower)
                {
                    bool _Have = DreamPlayerMng.Instance.HaveFood(_Num);

                    if (_Have)
                    {
                        RealDeal(_Index);
                    }
                    else
                    {
                        QMoveInfoMng.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_Food) + QLangeage.GetStr(QLangeage.Common_NoEnough));
                    }
                }
                else
                {
                    RealDeal(_Index);
                }
            }
            else
            {
                RealDeal(_Index);
            }
        }

        void RealDeal(int _Index)
        {
            int[,] _OtherPrice = MapEventDealMng.Instance.GetEventSelect(map, _Index);
            if (_OtherPrice != null)
            {
                // Only row 0 decides the branch; later rows are not read here.
                eMapEventEffectType _Type = (eMapEventEffectType)_OtherPrice[0, 0];
                // The option's character reward is granted as soon as any effect rows exist,
                // before the branch is chosen.
                SetCharInfo(_Index);

                TplMapEvent _Tpl = null;

                if (_Type == eMapEventEffectType.OtherEvent)
                {
                    // OtherEvent rows carry the id of the next template in column 1.
                    _Tpl = TplTool.Instance.GetTplData(eTplType.MapEvent, _OtherPrice[0, 1]) as TplMapEvent;
                }
                else if (_Type == eMapEventEffectType.rangeGold)
                {
                    rangGold = _OtherPrice[0, 1];
                    // A rangeGold row stores its amount as the stake and always moves on to
                    // template 14, the wager template handled below.
                    _Tpl = TplTool.Instance.GetTplData(eTplType.MapEvent, 14) as TplMapEvent;
                }

                if (_Tpl != null)
                {
                    // The new template is written into the event data, so the reopened popup or
                    // the battle works from it.
                    data.EventData.BattleInfo.EventMap = _Tpl;

                    // Non-battle templates, or any template while a battle is already running,
                    // just reopen this popup with the new data; otherwise the popup and the common
                    // map UI are closed before the battle starts.
                    if (_Tpl.isBattle == 0 || DreamBattleMng.Instance.IsBattling())
                    {
                       OpenInfo(data);

                    }
                    else
                    {
                        CloseSelf();

                        MapCommonUICtr.CloseInfo();

                        DreamMapMng.Instance.StartBattling(data);
                    }
                }
                else
                {
                    // Template 14 with no follow-up runs a wager: each click plays one round until
                    // three have been played, after which further clicks do nothing here.
                    if (map.id == 14)
                    {
                        if (count < 3)
                        {
                            count++;

                            // Even values from RangeInt(100) mean option 1 wins and odd values
                            // mean option 2 wins; option 3 never wins.
                            bool _Have = QTool.RangeInt(100) % 2 == 0;

                            bool _PlayerWin = ( _Have && _Index == 1 || !_Have && _Index == 2);

                            // Example with a stake of 50: a winning pick adds 100 gold, a losing
                            // pick removes 50.
                            int _Gold = _PlayerWin ? rangGold * 2 : -rangGold;

                            DreamMapMng.Instance.OpGoldAnim(_Gold, 1);

                            Sprite _Spr = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, "Gold");

                            QMoveInfoMng.Instance.ShowSprAnim(_Spr, _Gold, "#F7E355FF", 0.8f, false);

                            // The third round closes the event through deelInfo with index 3,
                            // whichever button was pressed.
                            if (count == 3)
                            {
                                deelInfo(3);
                            }
                        }
                    }
                    else
                    {
                        deelInfo(_Index);
                    }
                }
            }
            else
            {
                deelInfo(_Index);
            }
        }

        void deelInfo(int _Index)
        {
            // The work below runs in MapEventDealMng's callback, which passes in the result text
            // to show.
            MapEventDealMng.Instance.DealFightingEffect(map, _Index, (string _Desc) => {
                // 设置人物信息
                SetCharInfo(_Index);

                CloseSelf();

                // 处理事件信息
                eventData.FinshEvent(eMapEventState.FinshSusNoClick);

                // A battle event is one whose current template has isBattle set to 1.
                bool _IsBattle = data.EventData.BattleInfo != null && data.EventData.BattleInfo.EventMap.isBattle == 1;


                // Non-battle events and main-hero events end the battle state and finish the map
                // event; other battle events open the battle win screen instead.
                if (!_IsBattle || data.EventData.Type == eMapEventType.MainHero)
                {
                   
                    DreamBattleMng.Instance.Exit(false);      
					DreamMapMng.Instance.FinshMapEvent();
                }
                else
                {
                    MapBattleWinUICtr.OpInfo(eventData,true);
                }
				
                // The result message is shown after the screens have been switched.
                QMoveInfoMng.Instance.ShowInfo(_Desc);
            });
        }

        /// <summary>
        /// 设置得到的英雄信息
        /// </summary>
        void SetCharInfo(int _Index)
        {
            List<int> _CharInfo = null;
            // Index 1 to 3 selects character1 to character3; any other index leaves the list null
            // and grants nothing.
            switch (_Index)
            {
                case 1:
                    _CharInfo = map.character1;
                    break;
                case 2:
                    _CharInfo = map.character2;
                    break;
                case 3:
                    _CharInfo = map.character3;
                    break;
            }

            if (_CharInfo != null && 0 < _CharInfo.Count)
            {
                // The first two entries of the list are passed to OpChar.
                DreamPlayerMng.Instance.OpChar(_CharInfo[0], _CharInfo[1], false);
            }
        }
        #endregion

        /// <summary>
        /// Opens the popup without a mask, fills it from the map item, then plays the text effect;
        /// RealDeal also calls this to show a follow-up template.
        /// </summary>
        public static void OpenInfo(MapItemData _Data)
        {
            MapFightingUICtr _UI = QUISingleton.Instance.OpenPopupNoMask(eABType.EggMap,
                QUIName_Dream.MapFightingUICtr.ToString()) as MapFightingUICtr;

            _UI.UpdateInfo(_Data);

            _UI.WriteEffectAnim();
        }

        #region 选项内容
        /// <summary>
        /// 更新选项内容
        /// </summary>
        void UpdateSelectTexInfo()
        {
            // Starts as true and turns false as soon as any option's combined text is wider than
            // one line, which switches all three labels to the multi-line layout.
            bool _Enough = true;    // 保证三段话加起来都是一行
            for (int i = 1; i < 4; i++)
            {
                List<string> _DescList = GetFightingDesc(i);

                string _FullDesc = string.Empty;
                for (int j = 0; j < _DescList.Count; j++)
                {
                    _FullDesc += _DescList[j];
                }

                bool _Enough1 = OneLineEnough(_FullDesc);

                if (!_Enough1)
                {
                    _Enough = false;
                    break;
                }
            }

            string _One = string.Empty;
            string _Two = string.Empty;
            string _Three = string.Empty;

            // Single-line mode joins normal and fighting text directly; multi-line mode joins the
            // non-empty parts with a line break.
            if (_Enough)
            {
                _One = GetFightingDescOne(1);
                _Two = GetFightingDescOne(2);
                _Three = GetFightingDescOne(3);
            }
            else
            {
                List<string> _Temp = GetFightingDesc(1);
                if (0 < _Temp.Count)
                {
                    _One = string.Join("\r\n", _Temp.ToArray());
                }

                _Temp = GetFightingDesc(2);
                if (0 < _Temp.Count)
                {
                    _Two = string.Join("\r\n", _Temp.ToArray());
                }

                _Temp = GetFightingDesc(3);
                if (0 < _Temp.Count)
                {
                    _Three = string.Join("\r\n", _Temp.ToArray());
                }
            }

            texOne.text = _One;
            texTwo.text = _Two;
            texThree.text = _Three;


            // A button is shown only when its choice text in the template is non-empty.
            bool _HaveOne = !string.IsNullOrEmpty(map.choice1);
            bool _HaveTwo = !string.IsNullOrEmpty(map.choice2);
            bool _HaveThree = !string.IsNullOrEmpty(map.choice3);

            if (btnOne != null)
                btnOne.gameObject.SetActive(_HaveOne);

            if (btnTwo != null)
                btnTwo.gameObject.SetActive(_HaveTwo);

            if (btnThree != null)
                btnThree.gameObject.SetActive(_HaveThree);

            float _Width = 800;
            float _Height = 60;

            // Single-line buttons are as wide as the widest label plus 40, never less than 500;
            // e.g. label widths 420, 380 and 300 give 460, raised to 500. Multi-line mode keeps
            // the 800 width and uses height 90 instead of 60.
            if (_Enough)
            {
                int _Num = 40;

                float _Width1 = texOne.preferredWidth + _Num;
                float _Width2 = texTwo.preferredWidth + _Num;
                float _Width3 = texThree.preferredWidth + _Num;


                _Width = _Width1;
                if (_Width < _Width2)
                {
                    _Width = _Width2;
                }
                if (_Width < _Width3)
                {
                    _Width = _Width3;
                }

                if (_Width < 500)
                {
                    _Width = 500;
                }
            }
            else
            {
                _Height = 90;
            }

            if (_HaveOne)
            {
                btnOne.image.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _Width);
                btnOne.image.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _Height);
            }
            if (_HaveTwo)
            {
                btnTwo.image.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _Width);
                btnTwo.image.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _Height);
            }
            if (_HaveThree)
            {
                btnThree.image.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _Width);
                btnThree.image.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _Height);
            }

            // With no second choice the first button starts 60 lower, and each following button
            // sits one button height plus 20 below the previous one.
            Vector3 _Pos = startPos;
            _Pos.x = -_Width / 2;
            _Pos.y += _HaveTwo ? 0 : -60;
            btnOne.image.rectTransform.anchoredPosition = _Pos;

            _Pos.y -= (_Height + 20);
            btnTwo.image.rectTransform.anchoredPosition = _Pos;
            _Pos.y -= (_Height + 20);
            btnThree.image.rectTransform.anchoredPosition = _Pos;
        }



        /// <summary>
        /// 保证一行
        /// </summary>
        bool OneLineEnough(string _Str)
        {
            // Measures a string by putting it into texOne, reading preferredWidth and restoring
            // the old text; the 800 limit matches the button width used when the text does not
            // fit.
            string _Temp = texOne.text;
            texOne.text = _Str;

            float _Width = texOne.preferredWidth;
            texOne.text = _Temp;

            return _Width <= 800;
        }


        /// <summary>
        /// 获取武侠事件的描述,普通的描述和武侠的描述
        /// </summary>
        List<string> GetFightingDesc(int _Index)
        {
            // Collects the normal and fighting descriptions for an option, skipping empty ones, so
            // the list holds zero to two entries.
            List<string> _Strs = new List<string>();
            string s = MapEventDealMng.Instance.GetEventNormalSelectDesc(map, _Index);
            if (!string.IsNullOrEmpty(s))
                _Strs.Add(s);

            s = MapEventDealMng.Instance.GetFightingSelectDesc(map, _Index);
            if (!string.IsNullOrEmpty(s))
                _Strs.Add(s);

            return _Strs;
        }


        string GetFightingDescOne(int _Index)
        {
            // Same two descriptions as GetFightingDesc, joined without a separator, for the
            // single-line layout.
            string _DescInfo = MapEventDealMng.Instance.GetEventNormalSelectDesc(map, _Index);

            _DescInfo += MapEventDealMng.Instance.GetFightingSelectDesc(map, _Index);

            return _DescInfo;
        }

        /// <summary>
        /// 获取消消耗信息
        /// </summary>
        int[] GetPrice(int _Index)
        {
            // Scans the option's effect rows and returns the first Gold or OpFoodPower row as
            // {type, value}; returns null when there is no row of either kind or no rows at all.
            int[] _Info = null;
            int[,] _Price = MapEventDealMng.Instance.GetEventSelect(map, _Index);
            if (_Price != null)
            {
                int _Len1 = _Price.GetLength(0);
                for (int j = 0; j < _Len1; j++)
                {
                    int _Type = _Price[j, 0];
                    int _Value = _Price[j, 1];

                    eMapEventEffectType _EffectType = (eMapEventEffectType)_Type;

                    if (_EffectType == eMapEventEffectType.Gold || _EffectType == eMapEventEffectType.OpFoodPower)
                    {
                        _Info = new int[] { _Type, _Value };
                        break;
                    }
                }
            }
            return _Info;
        }

        #endregion

        #region 选择器
        void BtnOneClick() { ChoiceClick(1); }
        void BtnTwoClick() { ChoiceClick(2); }
        void BtnThreeClick() { ChoiceClick(3); }
        void InitThreeClick()
        {
            texOne = GetTex("texOne");
            texTwo = GetTex("texTwo");
            texThree = GetTex("texThree");

            btnOne = InitBtnHaveSound("btnOne", BtnOneClick);
            btnTwo = InitBtnHaveSound("btnTwo", BtnTwoClick);
            btnThree = InitBtnHaveSound("btnThree", BtnThreeClick);
        }
        #endregion
    }
}
