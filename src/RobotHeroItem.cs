/*
 * Drives one cell of a scrolling hero list: ScrollCellInit receives the shared data, and
 * ScrollCellIndex decides whether the cell shows a hero, an add button or nothing. Choices are
 * reported through delChangeHero as (action, heroType, hero id). Action 1 means a hero was picked
 * in the selector, and action 2 comes from the second option on an existing hero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class RobotHeroItem : QUIBase
    {
        Button btnAdd;

        GoodUICtr gooduiCtr;

        int curIndex;
        int heroType;
        List<int> heros;
        int firstIndex;

        Action<int, int, int> delChangeHero;

        void Init()
        {
            // Checking btnAdd makes the lookups run once, so a cell that is initialised again
            // skips them.
            if (btnAdd == null)
            {
                btnAdd = InitBtnHaveSound("imgAdd", BtnAddClick) as Button;
                gooduiCtr = GetGo<GoodUICtr>("GoodUICtr");
                gooduiCtr.Init(BtnGoodClick);
            }
        }

        void UpdateInfo(int _Status, int _Hero)
        {
            gooduiCtr.ShowHide(_Status == 2);
            btnAdd.gameObject.SetActive(_Status == 1);
            if (_Status == 2)
            {
                GameHeroModel model = GamePlayerMng.Instance.GetHero(_Hero);
                if (model != null)
                {
                    gooduiCtr.ShowInfo(model, -1);
                }
            }
        }

        void BtnGoodClick(GoodUICtr _UICtr)
        {
            GameHeroModel _Hero = _UICtr.info as GameHeroModel;
            EquipItemUIMng.Instance.ShowInfo(_Hero).SetClickInfo("替换", () => { BtnAddClick(); }, true,
                "卸下", () => { delChangeHero(2, heroType, _Hero.GetId()); }, true);
        }

        void BtnAddClick()
        {
            Dictionary<int, GameHeroModel> gameHeroDic = GamePlayerMng.Instance.GetHeros();
            AllHeroUICtr.ShowInfoOne(gameHeroDic, (int hero) =>
            {
                delChangeHero(1, heroType, hero);
            }, false, false, true);
        }
        
        #region Unity fun
        void ScrollCellInit(object[] _Info)
        {
            // Expects the hero id list at index 0, the first-index int at 1, the hero type at 2
            // and the callback at 3; a non-int at 1 or 2 throws on the unboxing cast.
            heros = _Info[0] as List<int>;
            firstIndex = (int)_Info[1];
            heroType = (int)_Info[2];
            delChangeHero = _Info[3] as Action<int, int, int>;
            Init();
        }
        void ScrollCellIndex(int idx)
        {
            curIndex = idx;
            if (curIndex < heros.Count)
            {
                int hero = heros[curIndex];
                // Status 1 shows the add button, 2 a hero and 0 nothing. With heros [7, 9, 0] and
                // firstIndex 2, cells 0 and 1 show heroes 7 and 9, cell 2 shows the add button,
                // and any later cell is empty. With firstIndex -1, every cell inside the list
                // shows a hero.
                if (curIndex == firstIndex)
                {
                    UpdateInfo(1, 0);
                }
                else if (curIndex < firstIndex || firstIndex == -1)
                {
                    UpdateInfo(2, hero);
                }
                else
                {
                    UpdateInfo(0, 0);
                }
            }
            else
            {
                UpdateInfo(0, 0);
            }
        }
        #endregion
    }
}
