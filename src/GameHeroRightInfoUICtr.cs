/*
 * Shows a hero's stats, skill level, talent level and their descriptions, and refreshes them when
 * a star-upgrade reply arrives from the network. Init binds the widgets, hides the panel through
 * the base Init and subscribes to the upgrade response. End removes that subscription. Enter
 * stores the hero id and fills the panel, and the network callback compares against that stored id
 * to decide whether a reply concerns the hero on display.
 */
using DG.Tweening;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class GameHeroRightInfoUICtr : GameHeroRightCommonUICtr
    {
        private Text texAp;     // 攻击力
        private Text texMp;     // 气功
        private Text texAtk;    // 攻击
        private Text texHp;     // 生命值
        private Text texDef;    // 防御
        private GameObject goAp;
        private GameObject goMp;
        private Text texSkillLevel;
        private Text texTalentLevel;
        private Text texSkillDesc;
        private Text texTalentDesc;
        private int heroId;

        public override void Init()
        {
            goAp = GetGo("goAp");
            goMp = GetGo("goMp");
            texDef = GetTex("TextDef");
            texAp = GetTex("TexAp");
            texMp = GetTex("TexMp");
            texAtk = GetTex("TexAtk");
            texHp = GetTex("TexHp");
            texSkillLevel = GetTex("TexSkillLevel");
            texTalentLevel = GetTex("TexTalentLevel");
            texSkillDesc = GetTex("texSkillDesc");
            texTalentDesc = GetTex("texTalentDesc");

            base.Init();

            // The handler is added to the shared network manager here and removed in End, so Init
            // and End are meant to be called as a pair.
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.UpgradeHeroStarRes, CallBack);
        }

        public override void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.UpgradeHeroStarRes, CallBack);
        }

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
            var dic = GetHeroInfo(heroId);
            texAp.text = dic[ePlayerProperty.Ap].ToString();
            texMp.text = dic[ePlayerProperty.Mp].ToString();
            texAtk.text = dic[ePlayerProperty.Atk].ToString();
            texHp.text = dic[ePlayerProperty.Hp].ToString();
            texDef.text = dic[ePlayerProperty.Def].ToString();

            TplHero tpl = TplHero.GetTpl(_HeroId);
            // Same faction rule as the card panel: QiZong shows the Mp row, every other faction
            // shows the Ap row.
            goAp.SetActive(tpl.faction != eHeroFaction.QiZong);
            goMp.SetActive(tpl.faction == eHeroFaction.QiZong);

            var hero = Singleton<GamePlayerMng>.Instance.GetHero(heroId);
            // For a hero the player does not own, a template-built model supplies the default
            // skill and talent data shown below.
            if (hero == null)
                hero = new GameHeroModel(tpl);

            var skillModel = hero.GetSkill();
            var talent = hero.GetTalent();
            int level = skillModel.GetLevel();
            string str = "Lv.";
            // A level at or above TplSkill.skillMaxLevel shows "Lv.MAX"; for example, level 3
            // against a maximum of 5 gives "Lv.3".
            str += TplSkill.skillMaxLevel <= level ? "MAX" : level.ToString();
            texSkillLevel.text = str;
            level = hero.GetTalentLevel();
            str = "Lv.";
            // The talent uses its own maximum from the talent model, but the level comes from the
            // hero rather than from the talent.
            str += talent.GetMaxLevel() <= level ? "MAX" : level.ToString();
            texTalentLevel.text = str;
            texSkillDesc.text = skillModel.GetNormalSkillDescHaveCd(false);
            texTalentDesc.text = talent.GetDesc(hero.GetTalentLevel());
        }

        /// <summary>
        /// 星级提升回调
        /// </summary>
        /// <param name="_Token">返回数据</param>
        private void CallBack(JToken _Token)
        {
            // Replies that arrive while the panel is not active in the hierarchy are dropped
            // without touching the player manager.
            if (!gameObject.activeInHierarchy)
                return;
            int id = (int)_Token["HeroId"];
            int star = (int)_Token["Star"];
            // Only a reply for the displayed, owned hero is applied. The new star is stored
            // through the player manager before UpdateInfo, so the redraw reads the upgraded
            // values.
            if (id == heroId && Singleton<GamePlayerMng>.Instance.HaveHero(id))
            {
                Singleton<GamePlayerMng>.Instance.HeroUpgradeStar(heroId, star);
                UpdateInfo(heroId);
            }
        }
    }
}
