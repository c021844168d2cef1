/*
 * Shows a hero's card panel: the stat numbers, the card's description text and a card preview.
 * Init looks up the child widgets and initialises the embedded card view before the base Init
 * hides the panel. Enter shows the panel and then fills it from the hero id. Stats come from the
 * shared GetHeroInfo helper. The card shown is the owned hero's own card when the player has that
 * hero, and otherwise the card loaded by the template's card id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class GameHeroRightCardUICtr : GameHeroRightCommonUICtr
    {
        /// <summary>
        /// 攻击力
        /// </summary>
        private Text texAp;
        /// <summary>
        /// 气功
        /// </summary>
        private Text texMp;
        /// <summary>
        /// 攻击
        /// </summary>
        private Text texAtk;
        /// <summary>
        /// 生命值
        /// </summary>
        private Text texHp;
        /// <summary>
        /// 防御
        /// </summary>
        private Text texDef;

        /// <summary>
        /// goAp and goMp hold the attack-power and qigong rows, and UpdateInfo keeps exactly one of
        /// them active, chosen by faction.
        /// </summary>
        private GameObject goAp;
        private GameObject goMp;

        /// <summary>
        /// 英雄Id
        /// </summary>
        private int heroId;
        /// <summary>
        /// 卡牌界面
        /// </summary>
        private CardUICtr cardUI;
        /// <summary>
        /// 卡牌描述
        /// </summary>
        private Text texDesInfo;
        /// <summary>
        /// 卡牌描述背景
        /// </summary>
        private Image imgDesBg;

        public override void Init()
        {
            goAp = GetGo("goAp");
            goMp = GetGo("goMp");
            texDef = GetTex("TextDef");
            texAp = GetTex("TexAp");
            texMp = GetTex("TexMp");
            texAtk = GetTex("TexAtk");
            texHp = GetTex("TexHp");

            texDesInfo = GetTex("texDescInfo");
            imgDesBg = GetImg("imgDescBg");
            cardUI = GetGo<CardUICtr>("cardItem");
            // The card view is initialised here so that UpdateCardInfo can call ShowInfo on it
            // from the first Enter onward.
            cardUI.Init();
            base.Init();
        }

        public override void End()
        {
            base.End();
        }

        /// <summary>
        /// 进入
        /// </summary>
        /// <param name="_HeroId">英雄Id</param>
        public override void Enter(int _HeroId)
        {
            base.Enter(_HeroId);
            UpdateInfo(_HeroId);
        }

        /// <summary>
        /// 更新详情
        /// </summary>
        /// <param name="_HeroId">英雄Id</param>
        private void UpdateInfo(int _HeroId)
        {
            heroId = _HeroId;
            TplHero tpl = TplHero.GetTpl(_HeroId);
            // QiZong heroes show the Mp row and every other faction shows the Ap row; both text
            // fields are still written below.
            goAp.SetActive(tpl.faction != eHeroFaction.QiZong);
            goMp.SetActive(tpl.faction == eHeroFaction.QiZong);

            var dic = GetHeroInfo(heroId);
            texAp.text = dic[ePlayerProperty.Ap].ToString();
            texMp.text = dic[ePlayerProperty.Mp].ToString();
            texAtk.text = dic[ePlayerProperty.Atk].ToString();
            texHp.text = dic[ePlayerProperty.Hp].ToString();
            texDef.text = dic[ePlayerProperty.Def].ToString();
            // Owned heroes supply their card through the player manager, while heroes the player
            // does not own fall back to the template's card id loaded through CardLoadMng.
            if (Singleton<GamePlayerMng>.Instance.HaveHero(heroId))
                UpdateCardInfo(Singleton<GamePlayerMng>.Instance.GetHero(heroId).GetCard());
            else
                UpdateCardInfo(Singleton<CardLoadMng>.Instance.GetCard(tpl.card));
        }

        /// <summary>
        /// 更新卡牌信息
        /// </summary>
        /// <param name="_Card">卡牌模型</param>
        private void UpdateCardInfo(CardModel _Card)
        {
            string strContent = JsonCardModel.GetCardDesc(_Card, null);
            texDesInfo.text = strContent;
            // The background height is the text's preferred height plus 25 units of padding, so
            // text needing 120 units gives a 145-unit background; the text is set first so that
            // the preferred height reflects the new description.
            float fY = texDesInfo.preferredHeight + 25f;
            imgDesBg.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, fY);
            cardUI.ShowInfo(_Card, null);
        }
    }
}
