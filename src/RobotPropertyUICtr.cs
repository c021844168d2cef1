/*
 * Property tab of the gundam panel. Show records the gundam id, and UpdatePanel looks that
 * gundam's model up again on every call and writes each stat into its text field. Because the
 * model is fetched fresh each time, the parent panel's UpdatePanel can refresh the stats after
 * they change without calling Show again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace JiangHu
{
    public class RobotPropertyUICtr : GundamRightCommon
    {
        Text texHp;
        Text texMp;
        Text texAtk;
        Text texSpeed;
        Text texHit;
        Text texDodge;
        Text texCrit;
        Text texResi;
        Text texDef;
        Text texPtr;

        GameObject goUpgrade;
        Button btnUpgrade;
        Slider slider;
        Text texStarInfo;


        int gundamId;

        #region Unity fun

        public override void Init()
        {
            base.Init();
            texHp = GetTex("texHpNum");
            texMp = GetTex("texMpNum");
            texAtk = GetTex("texAtkNum");
            texSpeed = GetTex("texSpeedNum");
            texHit = GetTex("texHitNum");
            texDodge = GetTex("texDoageNum");
            texCrit = GetTex("texCritNum");
            texResi = GetTex("texResiNum");
            texDef = GetTex("texDefNum");
            texPtr = GetTex("texPtrNum");
            btnUpgrade = InitBtnHaveSound("BtnUpgradeClick", BtnUpgradeClick) as Button;
            slider = GetGo<Slider>("StarSlider");

            texStarInfo = GetTex("TexSliderInfo");

            goUpgrade = GetGo("goUpgrade");
            goUpgrade.SetActive(false);
        }

        public override void Show(int _Id)
        {
            base.Show(_Id);
            // The id must be stored before UpdatePanel runs, because UpdatePanel looks the model
            // up by it.
            gundamId = _Id;
            UpdatePanel();
        }

        public override void UpdatePanel()
        {
            base.UpdatePanel();
            JsonGundamModel gundam = GamePlayerMng.Instance.GetGundamById(gundamId);
            // An unknown id leaves every text showing the values last written.
            if(gundam != null)
            {
                texHp.text = gundam.GetNumByType(eRobotProperty.Hp).ToString();
                texMp.text = gundam.GetNumByType(eRobotProperty.Mp).ToString();
                // Attack is shown as a range: a minimum of 120 and a maximum of 150 display as
                // 120-150.
                texAtk.text = gundam.GetNumByType(eRobotProperty.MinAtk) + "-" + gundam.GetNumByType(eRobotProperty.MaxAtk);

                texSpeed.text = gundam.GetNumByType(eRobotProperty.Speed).ToString();
                texHit.text = gundam.GetNumByType(eRobotProperty.Hit).ToString();
                texDodge.text = gundam.GetNumByType(eRobotProperty.Dodge).ToString();
                texCrit.text = gundam.GetNumByType(eRobotProperty.Crit).ToString();
                texResi.text = gundam.GetNumByType(eRobotProperty.Resi).ToString();
                texDef.text = gundam.GetNumByType(eRobotProperty.Def).ToString();
                texPtr.text = gundam.GetNumByType(eRobotProperty.Ptr).ToString();
            }
        }

        void BtnUpgradeClick()
        {

        }
        #endregion
    }
}
