using System;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 配方Item界面
    /// </summary>
    public class FormulaItemUICtr : QUIBase
    {
        /// <summary>
        /// 信息图片
        /// </summary>
        private Image imgInfo;
        /// <summary>
        /// 回调
        /// </summary>
        private Action<TplFormula> del;
        /// <summary>
        /// 配置表
        /// </summary>
        private TplFormula formula;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="_Del">点击回调</param>
        public void Init(Action<TplFormula> _Del)
        {
            // Init must run before ShowInfo or a click, because imgInfo and the click callback are
            // only set here.
            del = _Del;
            imgInfo = GetImg("imgInfo");
            InitBtnHaveSound("btnClick", BtnClick);
        }

        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="_Formula">配方配置</param>
        public void ShowInfo(TplFormula _Formula)
        {
            Sprite spr = _Formula.GetHeroIcon();
            // A null icon keeps whatever sprite was shown before, so a reused item can still show
            // an earlier formula's picture.
            if (spr != null)
                imgInfo.sprite = spr;
            gameObject.SetActive(true);
            formula = _Formula;
        }

        /// <summary>
        /// 隐藏信息
        /// </summary>
        public void HideInfo()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 点击
        /// </summary>
        private void BtnClick()
        {
            // formula stays null until ShowInfo runs, so a click before then passes null to the
            // callback.
            if (del != null)
                del(formula);
        }
    }
}
