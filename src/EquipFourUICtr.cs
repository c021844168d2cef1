/*
 * Fills an equipment-style panel for a map item. It fills the base name, description and good
 * icon, sets a fixed shop label, and sets the star sprites by quality. It then writes a difficulty
 * and drop-rate line into texDiff.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace JiangHu
{
    public class EquipFourUICtr:EquipTwoUICtr
    {
        Text texDiff;
        Image[] imgArray;
        /// <summary>
        /// Indexed by Quality - 2, so qualities 2 through 5 give 25%, 50%, 75% and 100%.
        /// </summary>
        List<float> rangeInfo = new List<float> {0.25f ,0.5f,0.75f,1 }; 
        

        public override void Init()
        {
            base.Init();
            texDiff = GetTex("texDiff");

            Transform traStar = GetGo("StarItem").transform;
            imgArray = traStar.GetComponentsInChildren<Image>();
        }

        public void UpdateQuaInfo(eFiveQuationType _Qua, int _Star)
        {
            Sprite imgBg = SpriteGetTool.GetStarBgSprGouYu(_Qua);

            // The first _Star images get the quality sprite and the rest get the None sprite. For
            // example, 3 stars on 4 images fills indexes 0 to 2 and resets index 3.
            for (int i=0;i< _Star; i++)
            {
                imgArray[i].sprite = imgBg;
            }

            for (int i = _Star; i <imgArray.Length; i++)
            {
                imgArray[i].sprite = SpriteGetTool.GetStarBgSprGouYu(eFiveQuationType.None);
            }
        }

        public void UpdateInfo(JsonMapModel map)
        {
            string info = map.GetDesc();
            // UpdateOne and UpdateTwo return EquipOneUICtr, so UpdateThree from the subclass
            // cannot join this chain and is called on its own.
            UpdateOne(map.GetGoodName()).
            UpdateTwo(info).
            UpdateGoodUI(map);

            UpdateThree("幻境\r\n商城");
            UpdateQuaInfo(map.GetGoodQuality(), map.Star);
            info = "幻境难度:";
            // A Star from 1 to MapHart.Count picks MapHart[Star - 1]. Zero, negative or larger
            // values fall back to the plain label.
            if (0<map.Star && map.Star <= QLangeage.MapHart.Count)
            {
                info += QLangeage.MapHart[map.Star - 1];
                
            }
            else
            {
                info += "普通";
            }
            info += "\r\n道具掉落：";
            // For example, Quality 3 reads rangeInfo[1] = 0.5 and shows "50%".
            info += (rangeInfo[(int)map.Quality- 2]*100) + "%";

            texDiff.text = info;
        }
    }
}
