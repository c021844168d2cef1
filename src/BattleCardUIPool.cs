/*
 * Keeps a reusable stock of battle card objects built from one prefab, and Init must run first to
 * create both lists and load it. Free cards sit in listNow. SpawnCard activates one and moves it
 * to listRemove, and DisSpawnCard moves it back. UpdatePool takes back every handed-out card at
 * once, tops the stock up to a given count and parks every card inactive under the pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace JiangHu
{
    public class BattleCardUIPool : MonoBehaviour
    {
        List<BattleCardUICtr> listRemove;

        List<BattleCardUICtr> listNow;

        GameObject prefab;

        public void Init()
        {
            listNow = new List<BattleCardUICtr>();
            listRemove = new List<BattleCardUICtr>();
            prefab = QLoad.LoadGo(eABType.DreamAndGamePrefab, "Card");
        }

        /// <summary>
        /// Never shrinks the stock. With 12 cards and _MaxCount 8, all 12 stay; with 5 cards and 8,
        /// three are created.
        /// </summary>
        public void UpdatePool(int _MaxCount)
        {
            listNow.AddRange(listRemove);
            listRemove.Clear();

            int count = listNow.Count;
            if (count < _MaxCount)
            {
                for (int i = count; i < _MaxCount; i++)
                {
                    InitOneCard();
                }
            }

            count = listNow.Count;

            for (int i = 0; i < count; i++)
            {
                BattleCardUICtr card = listNow[i];

                card.transform.SetParent(transform);
                card.gameObject.SetActive(false);
                card.transform.localPosition = Vector3.zero;
                card.Exit();
            }
            listRemove.Clear();
        }

        public BattleCardUICtr SpawnCard()
        {
            // An empty stock grows by one, so a card is always returned.
            if(listNow.Count < 1)
            {
                InitOneCard();
            }

            BattleCardUICtr _reCard = listNow[0];
            _reCard.gameObject.SetActive(true);
            listNow.Remove(_reCard);
            listRemove.Add(_reCard);
            return _reCard;
        }

        public void DisSpawnCard(BattleCardUICtr _Card)
        {
            _Card.ClearInfo();
            // Only cards handed out by SpawnCard are taken back. ClearInfo runs even when the card
            // is refused, and a returned card is reparented but stays active.
            if (listRemove.Contains(_Card))
            {
                listNow.Add(_Card);
                listRemove.Remove(_Card);
                _Card.transform.SetParent(transform);
            }
            else
            {
                Debug.Log("不在移除列表当中，不能回到对象池");
            }
        }

        private void InitOneCard()
        {
            BattleCardUICtr _card = Instantiate(prefab, transform).GetComponent<BattleCardUICtr>();
            _card.Init();
            listNow.Add(_card);
        }
    }
}
