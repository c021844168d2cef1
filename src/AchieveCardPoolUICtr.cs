/*
 * Shows achievement entries one card faction at a time. UpdateInfo groups the incoming list into
 * dicInfo by the faction of the card whose template id matches each achievement id, then opens the
 * first tab. Each of the five buttons routes through BtnClick, which highlights the chosen tab and
 * shows only that faction's group.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class AchieveCardPoolUICtr : AchievePoolUICtr
    {
        private Button btn1;
        private Button btn2;
        private Button btn3;
        private Button btn4;
        private Button btn5;
        /// <summary>
        /// Rebuilt on every UpdateInfo call; a key exists only for factions that have at least one
        /// achievement.
        /// </summary>
        private Dictionary<eCardFaction, List<TplAchievement>> dicInfo;
        /// <summary>
        /// Last selected tab, kept so its sprite can be reset when another tab is chosen; null
        /// until the first click.
        /// </summary>
        private Button btnPre;

        public AchieveCardPoolUICtr()
            : base()
        {
        }

        public override void Init()
        {
            base.Init();
            this.btn1 = this.InitBtnHaveSound("btn1", new UnityEngine.Events.UnityAction(this.Btn1Click));
            this.btn2 = this.InitBtnHaveSound("btn2", new UnityEngine.Events.UnityAction(this.Btn2Click));
            this.btn3 = this.InitBtnHaveSound("btn3", new UnityEngine.Events.UnityAction(this.Btn3Click));
            this.btn4 = this.InitBtnHaveSound("btn4", new UnityEngine.Events.UnityAction(this.Btn4Click));
            this.btn5 = this.InitBtnHaveSound("btn5", new UnityEngine.Events.UnityAction(this.Btn5Click));
            // Must exist before UpdateInfo runs, since that method clears and refills it.
            this.dicInfo = new Dictionary<eCardFaction, List<TplAchievement>>();
        }

        public override void UpdateInfo(eAchieveType _Type, List<TplAchievement> _List)
        {
            this.dicInfo.Clear();
            int num = _List.Count;
            for (int a = 0; a < num; a++)
            {
                TplAchievement achv = _List[a];
                // The achievement id is used as a card template id, and that card's faction
                // decides the group.
                TplCard tc = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo, achv.id) as TplCard;
                eCardFaction type = tc.faction;
                if (!this.dicInfo.ContainsKey(type))
                {
                    this.dicInfo.Add(type, new List<TplAchievement>());
                }
                this.dicInfo[type].Add(achv);
            }
            // Every data refresh resets the view to the btn1 faction, so btnPre is btn1 before
            // tabs 4 and 5 may be hidden below.
            this.Btn1Click();
            // Tabs 4 and 5 are hidden only when the game type is Version.
            this.btn4.gameObject.SetActive(QApp.GetGameType() != eGameType.Version);
            this.btn5.gameObject.SetActive(QApp.GetGameType() != eGameType.Version);
        }

        private void BtnClick(eCardFaction _Type, Button _Btn)
        {
            if (this.btnPre != null)
            {
                // Sprite state 1 marks an unselected tab and state 0 the selected one.
                this.btnPre.image.sprite = SpriteGetTool.GetAchieveRightBtnStateSpr(1);
            }
            this.btnPre = _Btn;
            this.btnPre.image.sprite = SpriteGetTool.GetAchieveRightBtnStateSpr(0);
            if (this.dicInfo.ContainsKey(_Type))
            {
                List<TplAchievement> list = this.dicInfo[_Type];
                this.UpdateRealInfo(list);
            }
            else
            {
                // A faction with no achievements hides the panel rather than listing nothing.
                this.Show(false);
            }
        }

        private void Btn1Click()
        {
            this.BtnClick(eCardFaction.ZhongLi, this.btn1);
        }

        private void Btn2Click()
        {
            this.BtnClick(eCardFaction.HaoXia, this.btn2);
        }

        private void Btn3Click()
        {
            this.BtnClick(eCardFaction.YouXia, this.btn3);
        }

        private void Btn4Click()
        {
            this.BtnClick(eCardFaction.CiKe, this.btn4);
        }

        private void Btn5Click()
        {
            this.BtnClick(eCardFaction.QiZong, this.btn5);
        }
    }
}
