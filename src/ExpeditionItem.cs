/*
 * Draws one node of the expedition map, either a fight or a reward chest, and turns its clicks
 * into requests on the owning ExpeditionUICtr. Init must run first to bind the button and the
 * controller. ShowFightingInfo or ShowRewardInfo then sets the index, the kind and the states
 * value, which UpdateSpr may override and BtnInfoClick reads.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class ExpeditionItem : QUIBase
    {
        ExpeditionUICtr uiCtr;
        Button btnInfo;
        bool isFighting;//true表示战斗，false表示奖励
        int index;
        public void Init(ExpeditionUICtr _Root)
        {
            uiCtr = _Root;
            btnInfo = GetComponent<Button>();
            btnInfo.AddEventOnBtnHaveSound(BtnInfoClick);
        }
        /// <summary>
        /// Besides the commented 0 and 1, fight nodes use 2 for the boss while it is not current
        /// and 3 for the boss while it is current; UpdateSpr can rewrite the value, so it reflects
        /// the last Show call.
        /// </summary>
        int states;//0-不可挑战，1-可挑战
        public void ShowFightingInfo(int _Index, int _Cur, JsonEnemyModel _Model)
        {
            //显示未挑战和当前正在挑战的内容
            int bossIndex = 12;
            index = _Index;
            isFighting = true;
            Sprite spr = null;
            states = 0;
            if (_Cur == _Index)
            {
                states = 1;
            }
            // The boss check runs after the current check, so for index 11 it replaces 1 with 3
            // when that node is current, and gives 2 otherwise.
            if (_Index == bossIndex - 1)//最后一个是Boss
            {
                states = 2;
                if (_Cur == bossIndex - 1)
                {
                    states = 3;
                }
            }
            switch (states)
            {
                case 0:
                    spr = QLoad.LoadSprite(eABType.RobotSprite, "yuan");
                    break;
                case 1:
                    spr = QLoad.LoadSprite(eABType.RobotSprite, "dangqian");
                    break;
                case 2:
                    spr = QLoad.LoadSprite(eABType.RobotSprite, "boss");
                    break;
                case 3:
                    spr = QLoad.LoadSprite(eABType.RobotSprite, "boss1");
                    break;
            }
            UpdateSpr(spr, _Model.Status == 2);

        }
        //奖励
        public void ShowRewardInfo(int _Index, int _States)
        {
            index = _Index;
            isFighting = false;
            //显示宝箱
            Sprite spr = QLoad.LoadSprite(eABType.RobotSprite, "baoxiang");
            UpdateSpr(spr, _States == 1);
        }
        void UpdateSpr(Sprite _Spr, bool _NoColor)
        {
            btnInfo.image.sprite = _Spr;
            btnInfo.image.SetNativeSize();
            Material mat = null;
            if (_NoColor)
            {
                mat = MaterialTool.GetMaterial(eCustomMaterial.Mat_NoColor);
            }
            btnInfo.image.material = mat;
            // Reward nodes always take 0 when greyed and 1 otherwise; fight nodes change only when
            // greyed, dropping to 0 so an enemy with Status 2 cannot be challenged.
            if (!isFighting || _NoColor)
                states = _NoColor ? 0 : 1;
        }
        void BtnInfoClick()
        {
            if (isFighting)
            {
                if (states == 1 || states == 3)
                {
                    uiCtr.ExpeditionBattleReq(index);
                }
            }
            else
            {
                if (states == 1)
                {
                    uiCtr.GetExpeditionAwardReq(index);
                }
            }
        }
    }
}
