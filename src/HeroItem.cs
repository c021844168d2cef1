/*
 * One hero tile in a grid. Init caches the child UI and the callbacks. UpdateInfo fills the tile
 * for a hero id from template data and player state: name, quality frame sprites, star pips,
 * upgrade progress, the red point, and a marker when the hero is not owned but its item is.
 * Unowned heroes, and those haveColor rejects, are drawn with a no-colour material. Clicks reach
 * delClick only when haveColor accepts the hero. HideInfo clears the id and hides the tile.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace JiangHu
{
    //御魂
    public class HeroItem : QUIBase
    {
        #region UI
        private Image imgInfo;//图标
        private Text texName;//名字

        private Image[] imgZhuTopArray;
        private Image[] imgZhuBottomArray;

        private Image imgXian;//线框
        private Image imgBan;//底图

        private Transform goStar;//星星框
        /// <summary>
        /// Set by SetClick; until then clicks do nothing.
        /// </summary>
        private System.Action<HeroItem, int> delClick;//单击
        #endregion

        #region data
        private int heroId;
        #endregion

        #region Temp
        //不同状态的底
        private Dictionary<eHeroItemBgType, Dictionary<eThreeQuationType, Sprite>> dicBgSpr;
        //是否有颜色
        private System.Func<int, bool> haveColor;
        //是否显示红点
        private System.Func<bool> delShowRed;
        #endregion

        #region extra ui
        private Image imgRedPoint;
        private GameObject goNo;
        private Image imgStarLevel;
        private Text texCount;
        #endregion

        public void Init(Dictionary<eHeroItemBgType, Dictionary<eThreeQuationType, Sprite>> _Dic, 
            System.Func<int, bool> _HaveColor,
            System.Func<bool> _ShowRed)
        {
            haveColor = _HaveColor;
            delShowRed = _ShowRed;
            texName = GetTex("TexName");
            imgInfo = GetImg("ImgIcon");
            QExtend.AddEventOnBtnHaveSound(gameObject.GetComponent<Button>(), BtnClickInfo);
            imgXian = GetImg("ImgBg");
            imgBan = GetImg("ImgNameBg");
            goStar = GetTra("StarItem");
            imgRedPoint = GetImg("imgRedPoint");

            imgZhuTopArray = GetTra("StarTopItem").GetComponentsInChildren<Image>();
            imgZhuBottomArray = GetTra("StarBottomItem").GetComponentsInChildren<Image>();
            goNo = GetGo("imgNo");
            imgStarLevel = GetImg("imgStarLevel");
            texCount = GetTex("texItemCount");
            dicBgSpr = _Dic;

            HideInfo();
        }

        public void SetClick(System.Action<HeroItem, int> _Click)
        {
            delClick = _Click;
        }

        public void UpdateInfo(int _ModelId)
        {
            heroId = _ModelId;
            // The star level returned here is the number of lit star pips.
            var NewHeroModel = Singleton<GamePlayerMng>.Instance.GetHeroStar(heroId);
            var tplHero = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, heroId) as TplHero;

            texName.text = tplHero.GetName();
            ShowStar(NewHeroModel, tplHero.GetQuality());
            gameObject.SetActive(true);

            var qua = tplHero.quality;
            imgXian.sprite = dicBgSpr[eHeroItemBgType.xian][qua];
            imgBan.sprite = dicBgSpr[eHeroItemBgType.ban][qua];

            var isHave = Singleton<GamePlayerMng>.Instance.HaveHero(heroId);
            imgInfo.sprite = tplHero.GetHeroIcon(eHeroIconType.BuOu);
            imgInfo.SetNativeSize();

            // Full colour only when owned and accepted by haveColor; otherwise all three images
            // share the no-colour material.
            if (isHave && haveColor(heroId))
            {
                imgXian.material = null;
                imgBan.material = null;
                imgInfo.material = null;
            }
            else
            {
                var mat = MaterialTool.GetMaterial(eCustomMaterial.Mat_NoColor);
                imgXian.material = mat;
                imgInfo.material = mat;
                imgBan.material = mat;
            }

            imgBan.SetNativeSize();
            // Unowned heroes hide the name base and the star box.
            imgBan.gameObject.SetActive(isHave);

            goStar.gameObject.SetActive(isHave);

            var temp = Singleton<GamePlayerMng>.Instance.GetHeroItem(heroId);
            // The marker shows when the hero is not owned but an item for it exists with a count
            // above zero.
            goNo.SetActive(!isHave && temp != null && 0 < temp.Num);
            UpdateRedPoint();
        }

        public void HideInfo()
        {
            // Clearing the id makes later clicks and red-point checks use 0.
            heroId = 0;
            gameObject.SetActive(false);
        }

        private void ShowStar(int _Level, eThreeQuationType _Qua)
        {
            //显示星星
            var length = imgZhuBottomArray.Length;
            // Example: level 2 with five slots shows the bottom image with the quality sprite in
            // slots 0 and 1, and the top image in slots 2 to 4. The top array must be at least as
            // long as the bottom one.
            for (int i = 0; i < length; i++)
            {
                if (i < _Level)
                {
                    imgZhuTopArray[i].gameObject.SetActive(false);
                    imgZhuBottomArray[i].gameObject.SetActive(true);
                    imgZhuBottomArray[i].sprite = dicBgSpr[eHeroItemBgType.zhu][_Qua];
                }
                else
                {
                    imgZhuTopArray[i].gameObject.SetActive(true);
                    imgZhuBottomArray[i].gameObject.SetActive(false);
                }
            }

            imgStarLevel.sprite = SpriteGetTool.GetStarBgSprGouYu(_Qua);
            texCount.text = string.Empty;
            //显示已经数量
            var count = TplHero.GetHeroUpgrade(heroId);
            // Shown as owned/needed, e.g. 3/10; once the first value reaches the second, e.g.
            // 10/10, the text is coloured.
            var heroStr = count[0] + "/" + count[1];
            if (count[1] <= count[0]) heroStr = QExtend.ChangeStrColor(heroStr, "#59E800FF");
            texCount.text = heroStr;
        }

        private void BtnClickInfo()
        {
            if (delClick != null && haveColor(heroId)) delClick(this, heroId);
        }

        public void UpdateRedPoint()
        {
            // Never shown in the Version game type; otherwise delShowRed must agree before the
            // per-hero check runs.
            var isShow = QApp.GetGameType() != eGameType.Version && delShowRed();
            if (isShow) isShow = GameHeroInfoUICtr.HaveInfo(heroId);
            imgRedPoint.gameObject.SetActive(isShow);
        }
    }
}
