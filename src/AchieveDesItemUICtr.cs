/*
 * A scroll-list cell that shows one achievement. The looping scroll rect first calls
 * ScrollCellInit with the shared template list and the cell looks up its widgets there.
 * ScrollCellIndex then picks a template by row index for each row the cell displays. ShowInfo
 * writes the description, sets the five point slots through UpdateState, and builds a reward
 * preview for the GoodUICtr widget according to the achievement type.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace JiangHu
{
    public class AchieveDesItemUICtr : QUIBase
    {
        private GoodUICtr goodUICtr;
        private Text texDesc;
        /// <summary>
        /// The list comes from AchievePoolUICtr.UpdateRealInfo and is shared by every cell, so
        /// ScrollCellIndex indexes straight into it.
        /// </summary>
        private List<TplAchievement> list;
        private Image img1,img2,img3,img4,img5;
        private Text tex1, tex2, tex3, tex4, tex5;
        /// <summary>
        /// Number of slot pairs (img1..img5 and tex1..tex5) that GetImgInfo and GetTexInfo can
        /// return.
        /// </summary>
        private int uiLenth=5;

        /// <summary>
        /// _Info[0] must be the List&lt;TplAchievement&gt; passed through
        /// ScrollCellInitSendMessage.
        /// </summary>
        private void ScrollCellInit(object[] _Info)
        {
            list = _Info[0] as List<TplAchievement>;
            goodUICtr = GetGo<GoodUICtr>("ImgInfo");
            texDesc = GetTex("TexDesc");
            img1 = GetImg("img1");
            img2 = GetImg("img2");
            img3 = GetImg("img3");
            img4 = GetImg("img4");
            img5 = GetImg("img5");
            tex1 = GetTex("tex1");
            tex2 = GetTex("tex2");
            tex3 = GetTex("tex3");
            tex4 = GetTex("tex4");
            tex5 = GetTex("tex5");
            // This second lookup replaces the value read from "ImgInfo", so the "GoodUICtr" child
            // is the widget that gets Init and ShowInfo.
            goodUICtr = GetGo<GoodUICtr>("GoodUICtr");
            goodUICtr.Init(null);
        }

        /// <summary>
        /// idx must lie inside the list, because the scroll rect's totalCount is set to list.Count.
        /// </summary>
        private void ScrollCellIndex(int idx)
        {
            var _Tpl = list[idx];
            ShowInfo(_Tpl);
        }

        private void ShowInfo(TplAchievement _Tpl)
        {
            gameObject.SetActive(true);
            // The index is used twice: for the description text and as the count of filled slots
            // in UpdateState.
            var index =_Tpl.GetIndex();
            texDesc.text = _Tpl.GetDesc(index);
            UpdateState(_Tpl, index);
            JsonItemModel item = null;
            var achieveType =_Tpl.GetAchieveType();
            var id = _Tpl.id;

            // Hero, Card and Weapon ids are moved into item-id space by adding a per-table
            // constant. Dreamland wraps the raw id in a map model. TongJi hands the template
            // itself to the widget and returns early.
            switch (achieveType)
            {
                case eAchieveType.Hero:
                    id += TplHero.HeroAdd;
                    item = new JsonItemModel(id, 1);
                    break;
                case eAchieveType.Card:
                    id += TplCard.CardAdd;
                    item = new JsonItemModel(id, 1);
                    break;
                case eAchieveType.Dreamland:
                    var imap = new JsonMapModel(id, 1);
                    item = imap;
                    break;
                case eAchieveType.Weapon:
                    id += TplWeapon.WeaponItemAdd;
                    item = new JsonItemModel(id, 1);
                    // Replaces the count label of the weapon preview with a blank.
                    item.SetNumStr(" ");
                    break;
                case eAchieveType.TongJi:                     
                    goodUICtr.ShowInfo(_Tpl,-1);
                    return;                   

            }

            goodUICtr.ShowInfo(item,-1);
        }

        /// <summary>
        /// Slots are right-aligned. For example, with number.Length 3 and _Index 1, zeroCount is 2:
        /// slots 0 and 1 are hidden, slot 2 gets "achieve_normal", and slots 3 and 4 get
        /// "achieve_noColor".
        /// </summary>
        private void UpdateState(TplAchievement _Tpl,int _Index)
        {
            // zeroCount stays non-negative only while number has at most uiLenth entries.
            int zeroCount = uiLenth - _Tpl.number.Length;
            for (int i = 0; i < zeroCount; i++)
            {
                GetImgInfo(i).gameObject.SetActive(false);
                GetTexInfo(i).gameObject.SetActive(false);
            }
            for (int i = zeroCount; i < uiLenth; i++)
            {
                GetImgInfo(i).gameObject.SetActive(true);
                GetTexInfo(i).gameObject.SetActive(true);
            }

            // Every visible text shows the same per-slot point value.
            ShowTexNum(GetAchievePoint(_Tpl.GetAchieveType()));

            // The first _Index visible slots, counted from the first shown one, get the filled
            // sprite.
            for (int i = zeroCount; i < _Index + zeroCount; i++)
            {
                var img = GetImgInfo(i);
                if (img != null)
                {                 
                    img.sprite = QLoad.LoadSprite(eABType.GameSprite, "achieve_normal");                   
                }
            }

            // When _Index already reaches the last slot, no slot is left to grey out.
            if (_Index+ zeroCount < uiLenth)
            {

                for (int i = _Index + zeroCount; i < uiLenth; i++)
                {
                    var img = GetImgInfo(i);
                    if (img != null)
                    {                       
                        img.sprite = QLoad.LoadSprite(eABType.GameSprite, "achieve_noColor");                       
                    }
                }
            }         
        }

        /// <summary>
        /// Maps 0–4 to img1–img5. Any other value returns null, which the sprite loops check for.
        /// </summary>
        private Image GetImgInfo(int _Info)
        {
            Image img = null;

            switch (_Info)
            {
                case 0:
                    img = img1;
                    break;
                case 1:
                    img = img2;
                    break;
                case 2:
                    img = img3;
                    break;
                case 3:
                    img = img4;
                    break;
                case 4:
                    img = img5;
                    break;
            }

            return img;
        }

        /// <summary>
        /// Maps 0–4 to tex1–tex5. Any other value returns null.
        /// </summary>
        private Text GetTexInfo(int _Info)
        {
            Text img = null;

            switch (_Info)
            {
                case 0:
                    img = tex1;
                    break;
                case 1:
                    img = tex2;
                    break;
                case 2:
                    img = tex3;
                    break;
                case 3:
                    img = tex4;
                    break;
                case 4:
                    img = tex5;
                    break;
            }

            return img;
        }

        private void ShowTexNum(int _Num)
        {
            tex1.text = _Num.ToString();
            tex2.text = _Num.ToString();
            tex3.text = _Num.ToString();
            tex4.text= _Num.ToString();
            tex5.text = _Num.ToString();
        }
        /// <summary>
        /// A Card achievement gives 2 points per slot and every other type gives 5.
        /// </summary>
        private int GetAchievePoint(eAchieveType _Type)
        {
            if (_Type == eAchieveType.Card)
            {
                return 2;
            }
            return 5;
        }
    }
}
