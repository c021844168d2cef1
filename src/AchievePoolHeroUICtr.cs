/*
 * The hero achievement pool splits its list by hero faction and shows one faction at a time.
 * UpdateInfo looks up each achievement's hero template and groups the achievements in dicInfo by
 * the converted faction. It then selects the HaoXia tab. Each tab button swaps the highlighted
 * sprite and sends its faction's list to the base scroll.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace JiangHu
{
    public class AchievePoolHeroUICtr : AchievePoolUICtr
    {
        private Button btn2, btn3, btn4, btn5;
        /// <summary>
        /// Rebuilt on every UpdateInfo, so tab clicks always read the most recent list.
        /// </summary>
        private Dictionary<eCardFaction, List<TplAchievement>> dicInfo;

        private Button btnPre;
        public override void Init()
        {
            base.Init();

            btn2 = InitBtnHaveSound("btn2", Btn2Click);
            btn3 = InitBtnHaveSound("btn3", Btn3Click);
            btn4 = InitBtnHaveSound("btn4", Btn4Click);
            btn5 = InitBtnHaveSound("btn5", Btn5Click);
            dicInfo = new Dictionary<eCardFaction, List<TplAchievement>>();
        }

        public override void UpdateInfo(eAchieveType _Type, List<TplAchievement> _List)
        {
            dicInfo.Clear();
            var count = _List.Count;

            for(int i=0;i<count;i++)
            {
                var info = _List[i];
                // An achievement id here is treated as a HeroInfo template id.
                var tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, info.id) as TplHero;
                var faction = QTool.TranFaction(tpl.faction);
                if (!dicInfo.ContainsKey(faction))
                {
                    dicInfo.Add(faction,new List<TplAchievement>());
                }
                dicInfo[faction].Add(_List[i]);
            }

            // Always resets the view to the first faction tab after regrouping.
            Btn2Click();

            // The CiKe and QiZong tabs are hidden in the Version game type.
            btn4.gameObject.SetActive(QApp.GetGameType() != eGameType.Version);
            btn5.gameObject.SetActive(QApp.GetGameType() != eGameType.Version);
        }


        /// <summary>
        /// Sprite state 1 is set on the previously selected button and state 0 on the new one. A
        /// faction with no achievements gets an empty list, which clears the scroll.
        /// </summary>
        private void BtnClick(eCardFaction _Type,Button _Btn)
        {
            if (btnPre != null)
            {
                btnPre.image.sprite = SpriteGetTool.GetAchieveRightBtnStateSpr(1);
            }
            btnPre = _Btn;
            btnPre.image.sprite= SpriteGetTool.GetAchieveRightBtnStateSpr(0);
            if (dicInfo.ContainsKey(_Type))
            {                
                UpdateRealInfo(dicInfo[_Type]);
            }
            else
            {
                UpdateRealInfo(new List<TplAchievement>());
            }
        }

        private void Btn2Click()
        {
            BtnClick(eCardFaction.HaoXia,btn2);
        }
        private void Btn3Click()
        {
            BtnClick(eCardFaction.YouXia, btn3);
        }
        private void Btn4Click()
        {
            BtnClick(eCardFaction.CiKe, btn4);
        }
        private void Btn5Click()
        {
            BtnClick(eCardFaction.QiZong, btn5);
        }
    }
}
