/*
 * Spawns HUD labels from a shared pool and keeps them from stacking on the same target. Each Show
 * method takes an item from InsOneTex, configures it and records it in dicInfo. dicInfo holds one
 * queue per HUD type and target RectTransform, oldest label first. When a new label lands too
 * close below the newest queued one, RecordInfo pushes the queued labels upward in a cascade.
 * Items leave their queue through HudMoveFinsh when their rise ends.
 */
namespace JiangHu
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class QHudTextMng : MonoSingleton<QHudTextMng>
    {
        /// <summary>
        /// Labels still in flight per type and target, oldest at the head; inner dictionaries and
        /// queues persist once created and only drain.
        /// </summary>
        private Dictionary<eHudType, Dictionary<RectTransform, Queue<QHudTextItem>>> dicInfo = new Dictionary<eHudType, Dictionary<RectTransform, Queue<QHudTextItem>>>();

        private QHudTextItem InsOneTex()
        {
            Init();
            // The pool is created lazily from the HudInfo prefab on the first spawn.
            if (!MonoSingleton<QPoolSingleton>.Instance.HaveSpawnPool(QPoolName.hudText))
            {
                GameObject prefab = QLoad.LoadGo(eABType.DreamAndGamePrefab, "HudInfo");
                MonoSingleton<QPoolSingleton>.Instance.AddSpawnPool(QPoolName.hudText, prefab);
            }
            GameObject go = MonoSingleton<QPoolSingleton>.Instance.SpawnGo(QPoolName.hudText);
            go.transform.SetParent(QTool.GetUIParent());
            go.transform.localPosition = Vector3.zero;
            // Zero scale hides the label until FlyInit sets or tweens its scale.
            go.transform.localScale = Vector3.zero;
            go.transform.rotation = Quaternion.identity;
            QHudTextItem item = go.GetComponent<QHudTextItem>();
            if (item == null)
            {
                item = go.AddComponent<QHudTextItem>();
            }
            return item;
        }

        private void HudMoveFinsh(eHudType _Type, RectTransform _Tra)
        {
            // Dequeues the head without checking identity, relying on labels of one type and
            // target finishing in the order they were queued.
            if (dicInfo.ContainsKey(_Type) && dicInfo[_Type].ContainsKey(_Tra))
            {
                Queue<QHudTextItem> queue = dicInfo[_Type][_Tra];
                if (queue != null && 0 < queue.Count)
                {
                    queue.Dequeue();
                }
            }
        }

        private void Init()
        {
        }

        private void RecordInfo(eHudType _Type, RectTransform _Tran, QHudTextItem _Item)
        {
            if (!dicInfo.ContainsKey(_Type))
            {
                dicInfo.Add(_Type, new Dictionary<RectTransform, Queue<QHudTextItem>>());
            }
            if (!dicInfo[_Type].ContainsKey(_Tran))
            {
                dicInfo[_Type].Add(_Tran, new Queue<QHudTextItem>());
            }
            Queue<QHudTextItem> queue = dicInfo[_Type][_Tran];
            int count = queue.Count;
            if (0 < count)
            {
                List<QHudTextItem> list = queue.ToList();
                // Measures how far the newest queued label sits above the new one; e.g. 105 versus
                // 100 gives 5, which is under 10, so that label rises one step.
                float distance = list[count - 1].transform.localPosition.y - _Item.transform.localPosition.y;
                int minDistance = 10;
                if (distance < minDistance)
                {
                    list[count - 1].MoveUp(1);
                    if (1 < count)
                    {
                        // Each older label is compared with the one below it and rises count - i
                        // steps until a gap of 10 or more stops the cascade; the moves tween over
                        // 0.1 s, so these checks use positions from before this call.
                        for (int i = count - 2; 0 <= i; i--)
                        {
                            distance = list[i].transform.localPosition.y - list[i + 1].transform.localPosition.y;
                            if (distance < minDistance)
                            {
                                list[i].MoveUp(count - i);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
            // The new label joins at the tail, becoming the reference for the next spacing check.
            queue.Enqueue(_Item);
        }

        public void ShowIconInfo(eBattleResoultType _Resoult, RectTransform _Trans, int _Num, Vector3 _LocalOffest)
        {
            string iconName = string.Empty;
            // Result types not listed keep white and an empty icon name; if neither bundle yields
            // a sprite, nothing is shown.
            string color = "#FFFFFFFF";
            if (_Resoult == eBattleResoultType.Ap)
            {
                iconName = "HeroAp";
                color = "#E35A2CFF";
            }
            else if (_Resoult == eBattleResoultType.Mp)
            {
                iconName = "HeroMp";
                color = "#40ABE5FF";
            }
            else if (_Resoult == eBattleResoultType.Atk)
            {
                iconName = eMapEventEffectType.HeroAtk.ToString();
                color = "#8CD24FFF";
            }
            else if (_Resoult == eBattleResoultType.Gold)
            {
                iconName = eMapEventEffectType.Gold.ToString();
                color = "#F7E355FF";
            }
            else if (_Resoult == eBattleResoultType.Def)
            {
                iconName = eMapEventEffectType.HeroDef.ToString();
                color = "#7161BDFF";
            }
            Sprite spr = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, iconName);
            if (spr == null)
            {
                spr = QLoad.LoadSprite(eABType.DreamSprite, iconName);
            }
            if (spr != null)
            {
                ShowIconInfo(spr, _Trans, _Num, _LocalOffest, color);
            }
        }

        public void ShowIconInfo(Sprite _Spr, RectTransform _Trans, int _Num, Vector3 _LocalOffest, string color = "#FFFFFFFF")
        {
            QHudTextItem item = InsOneTex();
            // Positive numbers gain a plus sign: 5 shows "+5", while 0 and -3 show as "0" and
            // "-3".
            string info = 0 < _Num ? "+" + _Num : _Num.ToString();
            item.UpdateIconInfo(eHudType.MoveSmall, _Spr, info, color, _Trans, _LocalOffest, HudMoveFinsh);
            item.SetTexIsNum(true);
            item.SetIconScale(0.7f);
            RecordInfo(eHudType.MoveSmall, _Trans, item);
        }

        public void ShowIconInfoByBuff(RectTransform _Trans, Buff _Buff, Vector3 _LocalOffest)
        {
            // Buffs and debuffs differ only in text colour; a buff without an icon shows nothing.
            string color = _Buff.IsDebuff() ? "#EC4B48FF" : "#6BD6ECFF";
            Sprite spr = _Buff.GetIcon();
            if (spr != null)
            {
                QHudTextItem item = InsOneTex();
                item.UpdateIconInfo(eHudType.MoveSmall, spr, _Buff.GetName(), color, _Trans, _LocalOffest, HudMoveFinsh);
                item.SetTexIsNum(false);
                item.SetIconScale(1.5f);
                RecordInfo(eHudType.MoveSmall, _Trans, item);
            }
        }

        /// <summary>
        /// Here the caller picks the HUD type, so Fade labels are queued too, though MoveUp ignores
        /// them.
        /// </summary>
        public void ShowWordInfo(eHudType _Type, string _Str, string _Color, RectTransform _Trans, bool _IsNum, Vector3 _LocalOffest = default(Vector3))
        {
            QHudTextItem item = InsOneTex();
            item.UpdateWordInfo(_Type, _Str, _Color, _Trans, _LocalOffest, _IsNum, HudMoveFinsh);
            RecordInfo(_Type, _Trans, item);
        }
    }
}
