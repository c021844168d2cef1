/*
 * Shows the weapon list panel with twelve item slots for weapon ids 1 to 12. UpdatePanel puts
 * every weapon the player owns or holds an item for into the first slots in ascending id order,
 * then fills the remaining slots with locked placeholders for the other ids. Clicking an open slot
 * opens the weapon info popup for that model.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class GameWeaponUICtr : QUIPanel
    {
        private List<GameWeaponItemUICtr> listUICtr;
        /// <summary>
        /// Twelve slots of width 280, so Parent is sized to 12 * 280 + 20 = 3380 wide.
        /// </summary>
        private int weaponLength = 12, width = 280;
        private List<int> allWeaponId;
        private List<int> haveWeaponId, noWeaponId;

        public override void Init()
        {
            base.Init();
            allWeaponId = new List<int>();
            noWeaponId = new List<int>();
            haveWeaponId = new List<int>();
            InitSomeInfo();
            InitBtnHaveSound("btnClose", CloseSelf);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            UpdatePanel();
        }

        public override void UpdatePanel()
        {
            noWeaponId.Clear();
            haveWeaponId.Clear();
            Dictionary<int, JsonWeaponModel> tempDic = Singleton<GamePlayerMng>.Instance.GetAllWeapon();
            List<int> itemIds = Singleton<GamePlayerMng>.Instance.GetAllWeaponItemId();
            List<int> tempList = tempDic.Keys.ToList();
            // Ids with a weapon item but no weapon get a new model built from the id and two
            // zeros, so they still appear as open slots.
            for (int i = 0; i < itemIds.Count; i++)
            {
                int j = itemIds[i];
                if (!tempList.Contains(j))
                {
                    tempList.Add(j);
                    JsonWeaponModel tempModel = new JsonWeaponModel(j, 0, 0);
                    tempDic.Add(j, tempModel); 
                }
            }
            tempList.Sort(delegate (int x, int y)
            {
               return x.CompareTo(y);
            });
            // For example, owning weapon 3 and an item for 7 opens slots 0 and 1 with 3 and 7, and
            // slots 2 to 11 close with ids 1, 2, 4, 5, 6 and 8 to 12.
            for (int z = 0; z < tempList.Count; z++)
            {
                int j = tempList[z];
                listUICtr[z].OpenWeapon(tempDic[j]);
                haveWeaponId.Add(j);
            }
            for (int z = 0; z < allWeaponId.Count; z++)
            {
                int j = allWeaponId[z];
                if (!haveWeaponId.Contains(j))
                {
                    noWeaponId.Add(j);
                }
            }
            for (int z = 0; z < noWeaponId.Count; z++)
            {
                int j = noWeaponId[z];
                // Closed slots start right after the open ones.
                listUICtr[z + tempList.Count].CloseWeapon(j);
            }
        }

        private void InitSomeInfo()
        {
            listUICtr = new List<GameWeaponItemUICtr>();
            RectTransform tra = (RectTransform)GetGo("Parent").transform;
            var temp = width * weaponLength;
            tra.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, temp + 20);
            GameObject go = QLoad.LoadGo(eABType.GamePrefab, "WeaponItem");
            for (int i = 0; i < weaponLength; i++)
            {
                GameWeaponItemUICtr tempCtr = GameObject.Instantiate(go, tra, false).GetComponent<GameWeaponItemUICtr>();
                listUICtr.Add(tempCtr);
                tempCtr.Init(BtnWeaponClick);
                allWeaponId.Add(i + 1);
            }
        }

        private void BtnWeaponClick(JsonWeaponModel _Model)
        {
            GameWeaponInfoUICtr.ShowInfo(_Model);
        }
    }
}
