/*
 * Displays one recycled cell of the card tablet's scroll list. ScrollCellInit receives the shared
 * card list and click callback sent by ShiBeiCardUICtr.BtnConTypeClick, ScrollCellIndex binds the
 * model at a given index, and ScrollCellReturn unbinds and hides the cell. UpdateItemInfo fills in
 * the name, stars, background, art and red dot. A card the guide manager has not marked as seen
 * shows a placeholder name and no red dot, and ignores clicks.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

namespace JiangHu
{
    public class ShiBeiCardItem : QUIBase
    {
        #region init界面信息
        Image imgIcon;
        Image imgCardBg;
        Text texName;
        Image[] imgStarArray;
        Button btnBg;
        #endregion

        #region 赋值信息
        List<JsonCardModel> listInfo;
        JsonCardModel model;
        System.Action<JsonCardModel> delClick;
        /// <summary>
        /// Widget lookups run only on the first ScrollCellInit; later calls just replace the list
        /// and callback.
        /// </summary>
        bool isInit;
        #endregion

        Image imgRedPoint;
        /// <summary>
        /// With 5 star images and _Level 3, images 0–2 get the quality sprite and images 3–4 get
        /// the empty sprite. _Level must not exceed the number of star images.
        /// </summary>
        void ShowStar(int _Level, eThreeQuationType _Qua)
        {
            Sprite sprite = SpriteGetTool.GetStarBgSprGouYu(_Qua);
            for (int i = 0; i < _Level; i++)
            {
                imgStarArray[i].sprite = sprite;
            }

            for (int i = _Level; i < imgStarArray.Length; i++)
            {
                imgStarArray[i].sprite = SpriteGetTool.GetStarBgSprGouYu(eThreeQuationType.None);
            }
        }

        //点击我放大卡牌图
        void BtnClickInfo()
        {
            // Unseen cards swallow the click, so the callback only ever receives cards the player
            // has seen.
            bool result = MonoSingleton<QGuideManager>.Instance.IsSeeCard(model.Tid);
            if (delClick != null && result)
            {
                delClick(model);
            }
        }

        void ScrollCellInit(object[] _Info)
        {
            if (isInit == false)
            {
                texName = GetTex("TexName");
                imgIcon = GetImg("ImgIcon");
                imgCardBg = GetImg("imgCardBgInfo");

                Transform traStar = GetGo("StarItem").transform;
                // GetComponentsInChildren returns Images in hierarchy order, including any Image
                // on StarItem itself.
                imgStarArray = traStar.GetComponentsInChildren<Image>();

                btnBg = InitBtnHaveSound("ImgBg", BtnClickInfo);
                imgRedPoint = GetImg("imgRedPoint");
                isInit = true;
            }

            listInfo = _Info[0] as List<JsonCardModel>;
            delClick = _Info[1] as System.Action<JsonCardModel>;
        }

        void ScrollCellIndex(int idx)
        {
            model = listInfo[idx];
            UpdateItemInfo();
        }

        /// <summary>
        /// Clears the bound model and hides the cell until ScrollCellIndex binds a new one.
        /// </summary>
        void ScrollCellReturn()
        {
            model = null;
            gameObject.SetActive(false);
        }

        void UpdateItemInfo()
        {
            string name = model.Tpl.GetName();
            if(MonoSingleton<QGuideManager>.Instance.IsSeeCard(model.GetTid()) == false)//是否被指引格式化
            {
                name = TplCard.CardNoSee;
            }
            texName.text = name;

            // Spacing depends on the real name's length even when the placeholder is shown; names
            // over 4 characters get the tighter 0.7.
            int naSize = model.Tpl.GetName().Length;
            if(naSize > 4)
            {
                texName.lineSpacing = 0.7f;
            }
            else
            {
                texName.lineSpacing = 0.8f;
            }

            int _Qua = model.GetQuality();
            int _Star = model.GetStar();
            // If either value is out of range, both are clamped. For example, a quality above
            // MaxQua with a valid star count still shows MaxStar stars.
            if(_Qua > TplCard.MaxQua || _Star > TplCard.MaxStar)
            {
                Debug.Log(model.GetTid() + ":" + model.GetName());
                _Qua = TplCard.MaxQua;
                _Star = TplCard.MaxStar;
            }
            ShowStar(_Star, (eThreeQuationType)_Qua);
            gameObject.SetActive(true);

            btnBg.image.sprite = SpriteGetTool.GetHeroSelectBgSpr(_Qua);
            // Element 0 is the portrait and element 1 is the card background.
            Sprite[] arr = model.GetCardImg();
            imgCardBg.sprite = arr[1];
            imgCardBg.SetNativeSize();
            imgIcon.sprite = arr[0];
            imgIcon.SetNativeSize();
            UpdateRedPoint();
        }

        void UpdateRedPoint()
        {
            bool result = model != null 
                && model.CanUpgradeStar() 
                && MonoSingleton<QGuideManager>.Instance.IsSeeCard(model.GetTid());
            imgRedPoint.gameObject.SetActive(result);
        }
    }
}
