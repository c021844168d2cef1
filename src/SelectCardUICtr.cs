/*
 * Collects the player's picks from the hand for one selection prompt. ShowInfo resets the picks,
 * shows the panel with a prompt chosen by selection type, and sets the cap to five for
 * GiveupAndAdd or one for every other type. SelectCard adds picks; when the cap is reached it
 * replaces or evicts the oldest pick and returns the card pushed out, so the caller can restore
 * it. GetPosByIndex places picks in a row of 150-unit slots centred on the Pos anchor, and it
 * moves that anchor while computing. The confirm button passes the list to the callback and then
 * empties it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace JiangHu
{
    public class SelectCardUICtr : QUIBase
    {
        private const int maxCount = 5;

        private BattleActorLeftUICtr rootUI;

        /// <summary>
        /// Anchor that GetPosByIndex moves to each slot so it can read back a world position.
        /// </summary>
        public Transform tra;

        private Text texDesc;
        private Button btnSure;
        private Text texBtnDesc;

        private List<BattleCardUICtr> selectUICtr;
        private Action<List<BattleCardUICtr>> delSure;

        private int targetLength;
        private eSelectCardType type = eSelectCardType.None;
        private int width = 150;

        /// <summary>
        /// Indexed by (int)eSelectCardType in ShowInfo, so the entry order must follow the enum
        /// values.
        /// </summary>
        private string[] info = new string[] {
            "请选择手牌，将其丢弃",
            "请选择手牌，将其保留",
            "请选择手牌，将其复制",
            "请选择任意数量手牌，将其更换",
            "请选择手牌",
            "请选择手牌，将其升级",
            "请选择手牌，将其进化",
            "请选择手牌，将其移除",
        };

        public SelectCardUICtr() { }

        public void Init(BattleActorLeftUICtr _UI)
        {
            rootUI = _UI;
            tra = GetGo("Pos").transform;
            texDesc = GetTex("texDesc");
            btnSure = InitBtnHaveSound("btnSure", BtnSureClick);
            texBtnDesc = GetTex("texBtnDesc");
            selectUICtr = new List<BattleCardUICtr>();
            ShowOrHide(false);
        }

        public void EndBattleInfo()
        {
            for (int i = 0; i < selectUICtr.Count; i++)
            {
                // Each pick is handed back to the root UI before the list is emptied.
                rootUI.DelCard(selectUICtr[i]);
            }
            selectUICtr.Clear();
        }

        public Vector3 GetSuitPos()
        {
            // Returns the slot at index Count, which is the rightmost slot for the current number
            // of picks.
            return GetPosByIndex(selectUICtr.Count);
        }

        /// <summary>
        /// 通过Index得到位置
        /// </summary>
        private Vector3 GetPosByIndex(int _Index)
        {
            var _Pos = Vector3.zero;
            int _Count = selectUICtr.Count;
            // Slots are centred on the anchor. With 3 picks, index 1, 2 and 3 give x = -150, 0 and
            // 150; with 2 picks, index 1 and 2 give -75 and 75. All slots sit 95 units up.
            int _Half = _Count / 2;
            //0.5格处理
            if (_Count % 2 == 0)
            {
                _Pos = (Vector3.right * (_Half - 1) * width) + (Vector3.right * width / 2) + (Vector3.up * 95f);
            }
            else
            {
                _Pos = (Vector3.right * width * _Half) + (Vector3.up * 95f);
            }
            _Pos -= Vector3.right * width * (_Count - _Index);
            tra.localPosition = _Pos;
            return tra.position;
        }

        /// <summary>
        /// 展示UI
        /// </summary>
        /// <param name="_Giveup"></param>
        public void ShowInfo(eSelectCardType _Giveup, Action<List<BattleCardUICtr>> _DelSure)
        {
            selectUICtr.Clear();
            delSure = _DelSure;
            ShowOrHide(true);
            type = _Giveup;
            // Only GiveupAndAdd allows several picks.
            targetLength = type == eSelectCardType.GiveupAndAdd ? maxCount : 1;
            // The type's value must fall within the eight prompts.
            texDesc.text = info[(int)_Giveup];
            UpdateBtnState();
        }

        /// <summary>
        /// 添加说明
        /// </summary>
        public void AddPower(int _CardType, BattleEffectModel _Power)
        {
            // Replaces the prompt only when the factory has a handler with a non-empty effect
            // name.
            var _Deal = DealCardPowerFactroy.GetDeal(_Power.EffectType);
            if (_Deal != null)
            {
                var _Name = _Deal.GetEffectName();
                if (!string.IsNullOrEmpty(_Name))
                {
                    texDesc.text = "请选择卡牌:给予" + _Name + "效果";
                }
            }
        }

        /// <summary>
        /// 选择卡牌
        /// </summary>
        public BattleCardUICtr SelectCard(BattleCardUICtr _CardUI)
        {
            BattleCardUICtr _Result = null;
            // In single-pick mode, a new pick swaps out the current one and returns it.
            if (targetLength == 1)
            {
                if (selectUICtr.Count == 1)
                {
                    _Result = selectUICtr[0];
                    selectUICtr[0] = _CardUI;
                }
                else
                {
                    selectUICtr.Add(_CardUI);
                }
                _CardUI.transform.SetAsLastSibling();
            }
            else
            {
                // At the cap, the oldest pick is evicted first. For example, a sixth pick with 5
                // held returns pick 0.
                if (targetLength <= selectUICtr.Count)
                {
                    _Result = selectUICtr[0];
                    selectUICtr.RemoveAt(0);
                }
                selectUICtr.Add(_CardUI);
                _CardUI.transform.SetAsLastSibling();
                //更新位置
                updatePos(selectUICtr.Count - 1);
            }
            UpdateBtnState();
            return _Result;
        }

        private void UpdateBtnState()
        {
            var _HaveSelect = 0 < selectUICtr.Count;
            // "跳过" (skip) appears only for cancellable types with nothing picked; otherwise the
            // label is "确定" (confirm).
            texBtnDesc.text = GetCanCancle(type) && !_HaveSelect ? "跳过" : "确定";
            var _Sprite = _HaveSelect ? "btnGreen2" : "btnNormal";
            var _Sprt = QLoad.LoadSprite(eABType.CommonSprite, _Sprite);
            btnSure.image.sprite = _Sprt;
        }

        /// <summary>
        /// 取消选择
        /// </summary>
        /// <param name="_Card"></param>
        public void CancleCard(BattleCardUICtr _Card)
        {
            if (selectUICtr.Contains(_Card))
            {
                selectUICtr.Remove(_Card);
                // Re-centres all remaining picks on the smaller count.
                updatePos(selectUICtr.Count);
            }
            UpdateBtnState();
        }

        public bool HaveCard(BattleCardUICtr _CardUI)
        {
            return selectUICtr.Contains(_CardUI);
        }

        /// <summary>
        /// 更新位置
        /// </summary>
        private void updatePos(int _Count)
        {
            for (int i = 0; i < _Count; i++)
            {
                var _Card = selectUICtr[i];
                // Centring uses the current list size, so earlier picks shift whenever the count
                // changes.
                _Card.transform.position = GetPosByIndex(i + 1);
            }
        }

        public void ShowOrHide(bool _Game)
        {
            this.gameObject.SetActive(_Game);
        }

        /// <summary>
        /// 是否可以取消
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public static bool GetCanCancle(eSelectCardType _Type)
        {
            // RemoveCard and GiveUp must be confirmed with a pick; every other type can be
            // skipped.
            return _Type != eSelectCardType.RemoveCard && _Type != eSelectCardType.GiveUp;
        }

        private void BtnSureClick()
        {
            // The callback receives the live list, which is cleared right after it returns. Any
            // picks needed later must be copied inside the callback.
            delSure(selectUICtr);
            selectUICtr.Clear();
        }
    }
}
