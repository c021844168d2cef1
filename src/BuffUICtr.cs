/*
 * Keeps a row of buff icons beside one battle actor in sync with that actor's buff list. SetInfo
 * must run before any update: it records the actor, toggles the map icon and picks the starting
 * offset. UpdateBuffInfo grows or hides pooled BuffItemUICtr items to match the buff count and
 * lays them out edge to edge. AddBuffInfo refreshes that row, then plays a particle from the
 * actor's first character toward the buff's item, which the particle callback reveals.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class BuffUICtr : QUIBase
    {
        private List<BuffItemUICtr> listItem;

        /// <summary>
        /// The distance of the first icon from this transform's origin, set by SetInfo.
        /// </summary>
        private int startLength;

        private BattleActorCtr ctr;

        private Image imgMapIcon;

        public void Init()
        {
            listItem = new List<BuffItemUICtr>();
            imgMapIcon = GetImg("imgMapIcon");
        }

        public void SetInfo(BattleActorCtr _Ctr)
        {
            bool flag = MonoSingleton<DreamMapMng>.Instance.HaveMap();
            ShowOrHideMapIcon(flag);
            // The offset is 85 for the player's actor when a map exists, and 115 in every other
            // case.
            if (flag && _Ctr.IsUser())
            {
                startLength = 85;
            }
            else
            {
                startLength = 115;
            }
            ctr = _Ctr;
        }

        public void Hide()
        {
            for (int i = 0; i < listItem.Count; i++)
            {
                listItem[i].ShowOrHide(_Show: false);
            }
        }

        public int UpdateBuffInfo()
        {
            // Before SetInfo, nothing is laid out and the count is 0.
            if (ctr == null)
            {
                return 0;
            }
            List<Buff> buffs = ctr.GetBuffs(-1);
            int count = buffs.Count;
            updateTopCountInfo(count);
            updateTopPosInfo(buffs);
            return count;
        }

        public void AddBuffInfo(Buff _Buff, bool _Reel)
        {
            // The relayout runs first because UpdateOnePos is what links each buff to its item.
            // With no buffs, nothing is played.
            int num = UpdateBuffInfo();
            if (num == 0)
            {
                return;
            }
            string text = string.Empty;
            string par2Name = string.Empty;
            QSpinePeopleCtr firstOne = ctr.GetFirstOne();
            Vector3 middlePos = firstOne.GetMiddlePos();
            BuffItemUICtr uICtr = _Buff.uiCtr;
            if (uICtr == null)
            {
                // If the buff has no item of its own, the last item in the row is used.
                uICtr = listItem[num - 1];
            }
            // The first particle of the pair travels to the item, and the second plays on the item
            // once the callback runs.
            if (_Buff.IsDebuff())
            {
                text = QPoolName.particle_debuff1;
                par2Name = QPoolName.particle_debuff2;
            }
            else
            {
                text = QPoolName.particle_buff1;
                par2Name = QPoolName.particle_buff2;
            }
            // Shows the buff's icon text 50 units above the first character.
            MonoSingleton<QHudTextMng>.Instance.ShowIconInfoByBuff(firstOne.transform as RectTransform, _Buff, Vector3.up * 50f);
            QParticle.SpawnParticle(text, middlePos, uICtr.transform.position, uICtr, delegate (object _Item)
            {
                BuffItemUICtr buffItemUICtr = _Item as BuffItemUICtr;
                if (buffItemUICtr != null)
                {
                    buffItemUICtr.ShowOrHide(_Show: true);
                    buffItemUICtr.UpdateUI();
                    QParticle.SpawnParticle(par2Name, buffItemUICtr.transform, 1f);
                }
            });
        }

        private void ShowOrHideMapIcon(bool _Value)
        {
            // A prefab without a map icon is tolerated here.
            if (imgMapIcon != null)
            {
                imgMapIcon.gameObject.SetActive(_Value);
            }
        }

        private void updateTopCountInfo(int _Count)
        {
            int count = listItem.Count;
            if (count < _Count)
            {
                for (int i = count; i < _Count; i++)
                {
                    GameObject original = QLoad.LoadGo(eABType.DreamPrefab, "BuffItem");
                    // worldPositionStays is false, so each new item keeps its local layout under
                    // this transform.
                    BuffItemUICtr component = Object.Instantiate(original, base.transform, worldPositionStays: false).GetComponent<BuffItemUICtr>();
                    component.Init();
                    listItem.Add(component);
                }
            }
            else if (_Count < count)
            {
                for (int j = _Count; j < count; j++)
                {
                    listItem[j].ShowOrHide(_Show: false);
                }
            }
        }

        private void updateTopPosInfo(List<Buff> _Buffs)
        {
            Vector3 vector = Vector3.zero;
            if (!ctr.IsUser())
            {
                vector = Vector3.right * (float)startLength;
            }
            else
            {
                vector = Vector3.left * (float)startLength;
            }
            for (int i = 0; i < _Buffs.Count; i++)
            {
                UpdateOnePos(_Buffs[i], listItem[i], ref vector);
                listItem[i].UpdateUI();
            }
        }

        private void UpdateOnePos(Buff _Buff, BuffItemUICtr _UICtr, ref Vector3 _Pos)
        {
            // The link goes both ways, so AddBuffInfo can later find the item through _Buff.uiCtr.
            _Buff.SetBuffUI(_UICtr);
            _UICtr.SetBuffInfo(_Buff);
            _UICtr.transform.localPosition = _Pos;
            // Each item's own width advances the shared position, so wider items push the next one
            // further out.
            float width = _UICtr.GetWidth();
            if (!ctr.IsUser())
            {
                _Pos += Vector3.left * width;
            }
            else
            {
                _Pos += Vector3.right * width;
            }
        }
    }
}
