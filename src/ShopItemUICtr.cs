/*
 * Shows one row of a shop list, filled by one of three Update methods for the mystery, card or
 * hero shop. Each method sets index, item, the price text and shopType, then shows the row. The
 * buy button only passes this row to the delegate given in Init, so the caller reads index and
 * item to act. Init must run before any Update, because those methods use the fields it caches.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
using Newtonsoft.Json;
using UnityEngine.Events;
namespace JiangHu
{
    //  挂接在GameShopItem  购买一条信息的Item
    public class ShopItemUICtr : QUIBase
    {
        private Text texPrice;
        private Text texName;
        private Text texScaleInfo;
        private Text texHero;
        private Image imgDiammon;           //  需要消耗的钻石
        private RectTransform goSale;
        private RectTransform goBuyed;       //   购买完成标记
        private GoodUICtr goodUICtr;          //   获得物品相关UI效果   只读

        /// <summary>
        /// Set in Init and called with this row on each buy click.
        /// </summary>
        private Action<ShopItemUICtr> del;
        public JsonItemModel item;           //  读取玩家的Model
        public int index;                    //  当前世界商店的index

        private int price;                    //  商品价格
        private eShopType shopType;             //  当前商店类型

        public void Init(Action<ShopItemUICtr> _Del)
        {
            del = _Del;
            texPrice = GetTex("texPrice");
            texName = GetTex("texName");
            texScaleInfo = GetTex("TexSalePrice");
            texHero = GetTex("texHero");
            imgDiammon = GetImg("imgDiammon");
            goodUICtr = GetGo<GoodUICtr>("GoodUICtr");
            InitBtnHaveSound("btnBuy", BtnBuyClick);
            goSale = GetGo("goSale").transform as RectTransform;
            goBuyed = GetGo("goBuyed").transform as RectTransform;
            goodUICtr.Init(GoodUICtr.NormalShowInfo);
        }
        //  更新神秘商店
        public void UpdateMysInfo(int _Index, JsonItemModel _Model, double _Price, int _State)
        {
            index = _Index;
            item = _Model;
            imgDiammon.gameObject.SetActive(true);
            //  读取分配原型两数据计算出来折扣和价格
            float _scale = (float)_Price / 10.0f * (1.0f - GamePlayerMng.Instance.shopCutScale);
            texScaleInfo.text = _scale * 10 + "折";
            price = QTool.FloatFloor(item.Num * item.Tpl.price * _scale);
            goSale.gameObject.SetActive(true);
            texPrice.text = price.ToString();
            //  显示物品名称
            texName.text = item.GetGoodName();
            goodUICtr.ShowInfo(_Model);
            shopType = eShopType.Mystery;
            // State 1 marks the item as already bought.
            UpdateState(_State == 1);
            //   显示UI
            gameObject.SetActive(true);
            texHero.gameObject.SetActive(false);
        }
        //  更新石碑商店
        public void UpdateCardInfo(int _Index, JsonItemModel _Model)
        {
            index = _Index;
            imgDiammon.gameObject.SetActive(true);
            //  读取商品原价并按照分配和今日折扣  ceila 运算 向上取整
            price = QTool.FloatCelling(_Model.Tpl.price * _Model.Num * (1.0f - GamePlayerMng.Instance.shopCutScale));
            item = _Model;
            goodUICtr.ShowInfo(_Model);
            texScaleInfo.text = "";
            //  显示物品名称
            texName.text = item.GetGoodName();
            texPrice.text = price + "";
            //   显示UI
            gameObject.SetActive(true);
            goSale.gameObject.SetActive(false);
            UpdateState(false);
            shopType = eShopType.Card;
            texHero.gameObject.SetActive(false);
        }
        //   更新侠客商店
        public void UpdateHeroInfo(int _Index, JsonHeroShopItemModel _Model)
        {
            // A Tid of 0 means an empty slot; the row is hidden and keeps its previous field
            // values.
            if (_Model.BuyItem.Tid != 0)
            {
                index = _Index;
                //  侠客需要的物品
                item = _Model.BuyItem;
                //  侠客模板数据表无需钻石参数
                imgDiammon.gameObject.SetActive(false);
                //  侠客无需钻石直接显示神秘黑市为空白
                texPrice.text = "";
                goodUICtr.ShowInfo(item);
                //  显示物品名称
                texName.text = item.GetGoodName();
                //   显示UI
                gameObject.SetActive(true);
                goSale.gameObject.SetActive(false);
                shopType = eShopType.Hero;
                UpdateState(_Model.Status == 1);
                texHero.gameObject.SetActive(true);
                // The cost is shown as the item name, an X and the quantity, for example a name
                // followed by X5.
                texHero.text = _Model.UseItem.GetGoodName() + "X" + _Model.UseItem.Num;
            }
            else
            {
                HideInfo();
            }
        }
        //  更新是否售空
        public void UpdateState(bool _Buyed)
        {
            // Card shop rows skip this, so goBuyed keeps whatever visibility it had before.
            if (shopType == eShopType.Mystery || shopType == eShopType.Hero)
            {
                goBuyed.gameObject.SetActive(_Buyed);
                UpdatePosInfo();
            }
        }
        //  隐藏Item
        public void HideInfo()
        {
            gameObject.SetActive(false);
        }
        //  购买按钮点击
        private void BtnBuyClick()
        {
            del(this);
        }
        //  说明:unity版本问题.UGUI布局在同父类中若存在改变UI长度此脚本则会出现比较多间距 具体细节请看成果说明  策划已讨论不可替换
        private void UpdatePosInfo()
        {
            var rectTransform = transform as RectTransform;
            // The layout is rebuilt once at a scale just off 1 and again at 1, so the row's size
            // reflects goBuyed's new visibility within the same frame.
            transform.localScale = Vector3.one * 1.00001f;
            LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);
            transform.localScale = Vector3.one;
            LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);
        }
    }
}
