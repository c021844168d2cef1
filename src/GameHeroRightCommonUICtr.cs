/*
 * Base class for the hero right-side panels. Init hides the panel and Enter shows it, and
 * subclasses override both to bind widgets and fill data. Its helpers read hero data from the
 * player's owned hero when one exists and from the hero template otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class GameHeroRightCommonUICtr : QUIBase
    {
        public virtual void Init()
        {
            Exit();
        }

        public virtual void End()
        {

        }

        public virtual void Enter(int _HeroId)
        {
            gameObject.SetActive(true);
        }

        public virtual void Exit()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 获取英雄属性
        /// </summary>
        /// <param name="_HeroId">英雄Id</param>
        /// <returns>英雄属性</returns>
        protected Dictionary<ePlayerProperty, int> GetHeroInfo(int _HeroId)
        {
            TplHero tpl = TplHero.GetTpl(_HeroId);
            GameHeroModel hero = Singleton<GamePlayerMng>.Instance.GetHero(_HeroId);
            Dictionary<ePlayerProperty, int> dic = new Dictionary<ePlayerProperty, int>();
            // Fills ePlayerProperty values 1 through 7. Each key is first added with 0, then
            // overwritten by the owned hero's value, or by the template's value when the player
            // does not own the hero.
            for (int i = 1; i <= 7; i++)
            {
                ePlayerProperty p = (ePlayerProperty)i;
                dic.Add(p, 0);
                if (hero != null)
                    dic[p] = hero.GetPlayerProperty(p);
                else
                    dic[p] = tpl.GetPlayerProperty(p);
            }
            return dic;
        }

        /// <summary>
        /// 获取英雄模型
        /// </summary>
        /// <param name="_HeroId">英雄Id</param>
        /// <returns>英雄模型</returns>
        protected GameHeroModel GetGameHeroModel(int _HeroId)
        {
            GameHeroModel hero = Singleton<GamePlayerMng>.Instance.GetHero(_HeroId);
            // Heroes the player does not own get a fresh model built from the template, so the
            // returned model is never null.
            if (hero == null)
                hero = new GameHeroModel(TplHero.GetTpl(_HeroId));
            return hero;
        }
    }
}
