/*
 * A reward slot in the bottom row of the achievement panel. Init wires the click handler and the
 * callback. ShowInfo compares the slot's required points with the player's current points and
 * colours the display to match. A click either reports the slot back to the owner so the reward
 * can be claimed, or opens the item detail view when the points are short.
 */
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace JiangHu
{
    public class AchieveGetItemUICtr : QUIBase
    {
        private GoodUICtr gooduiCtr;
        private Text texNeedCount;
        private Text texRewardCount;
        private bool enougth;
        private Action<AchieveGetItemUICtr> del;
        public TplAchievementAwards tpl;
        private JsonItemModel item;    
        private Image imgRedPoint;
        private Color colorNormal = Color.white;

        private int nowPoint;
        public void Init(Action<AchieveGetItemUICtr> _Del)
        {
            gooduiCtr = GetGo<GoodUICtr>("GoodUICtr");
            texNeedCount = GetTex("texNeedCount");
            texRewardCount = GetTex("texRewardCount");
            imgRedPoint = GetImg("imgRedPoint");
            gooduiCtr.Init(BtnGetClick);
            // Overrides the white default, so the label of an unmet requirement is drawn red.
            colorNormal = new Color(1, 0, 0);
            del = _Del;
        }

        public void ShowInfo(int _Now,TplAchievementAwards _Tpl)
        {
            gameObject.SetActive(true);
            nowPoint = _Now;
            tpl = _Tpl;
            // awards[0] is read as the item id and awards[1] as the count shown after "x".
            item = new JsonItemModel(_Tpl.awards[0],1);
            texNeedCount.text = tpl.point.ToString();
            // Equal counts as enough: a requirement of 100 is met with 100 points.
            enougth = tpl.point<=nowPoint;
            gooduiCtr.ShowInfo(item,-1);
            gooduiCtr.ShowOrHideCount(false);
            texRewardCount.text = "x" + tpl.awards[1];
            // The red dot needs enough points and is never shown when the game type is Version.
            var active = QApp.GetGameType()!=eGameType.Version && enougth;
            imgRedPoint.gameObject.SetActive(active);
            var color = enougth ? Color.white : colorNormal;
            texNeedCount.color = color;
        }

        public void HideInfo()
        {
            gameObject.SetActive(false);
        }

        private void BtnGetClick(GoodUICtr _Info)
        {
            if(enougth)
            {
                // The owner (AchieveUICtr.BtnGetAchieve) sends the claim request.
                del(this);
            }
            else
            {
                GoodUICtr.NormalShowInfoByItem(item);
            }
        }
    }
}
