/*
 * A row in a stage list that works in one of two modes: a dreamland floor or difficulty entry set
 * by the four-argument UpdateInfo, or a tutorial event set by the other overload. Each UpdateInfo
 * decides canClick and whether the marker (imgTe and btnTe) is shown, and UpdateColor greys the
 * row when it cannot be clicked. Clicking the row starts a dream run or a tutorial battle, and the
 * marker button opens a preview of the row's reward. isTutor, set by whichever overload ran last,
 * picks the mode for both clicks.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// ProgressGetItemUICtr
    /// 进度可领取物品UI
    /// </summary>
    public class ProgressGetItemUICtr : QUIBase
    {
        #region Field

        Text texTitle, texFloor, texNum;
        Image imgTe, imgBg, imgAp;
        Button btnTe;

        int index, landid, teamId;
        bool diff;

        bool canClick = true;
        bool isTutor = false;
        TplTutorialEvent tutorEvent;

        #endregion Field

        #region Custom 

        public void Init()
        {
            texTitle = GetTex("texTitleName");
            texFloor = GetTex("texFloor");
            texNum = GetTex("texApNum");
            imgTe = GetImg("imgTe");
            imgBg = GetImg("imgBg");
            imgAp = GetImg("imgAp");
            // The marker fades to transparent over one second and back, looping without end; the
            // tween is created once here, not on each update.
            imgTe.DOFade(0, 1.0f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            var btn = GetComponent<Button>();
            btn.AddEventOnBtnHaveSound(SureClick);
            btnTe = InitBtnHaveSound("btnTe", BtnLookTeClick);
        }

        public void UpdateInfo(int _Landid, int _Team, int _Index, bool _Diff)
        {
            gameObject.SetActive(true);

            isTutor = false;

            landid = _Landid;
            teamId = _Team;
            index = _Index;
            diff = _Diff;

            // In floor mode the title uses the first MapHart entry and a one-based floor, so index
            // 2 reads as floor 3.
            string title = QLangeage.MapHart[0] + "难度(" + (index + 1) + "层)";
            texFloor.text = string.Empty;
            bool curEventOrProgress = false;

            if (diff)
            {
                title = QLangeage.MapHart[index - 1] + "难度";
                texFloor.text = "(共5层)";
                texFloor.color = QExtend.HexToColor("#6D5742FF");
            }

            texTitle.text = title;

            canClick = true;
            if (!diff)
            {
                float maxZe = Singleton<GamePlayerMng>.Instance.GetDreamlandMaxFloor(landid);
                // A floor row is clickable only when the player's max floor equals index + 1, so
                // index 2 needs max floor 3; difficulty rows stay clickable.
                canClick = maxZe == index + 1;
                curEventOrProgress = canClick;
            }
            else
            {
                var curProg = Singleton<GamePlayerMng>.Instance.GetDreamlandProgress(landid);
                // A difficulty row shows the marker when dreamland progress minus 2 equals its
                // index, so progress 4 marks index 2.
                curEventOrProgress = curProg - 2 == _Index;
            }

            imgTe.enabled = canClick;
            texNum.text = "2";
            imgAp.enabled = true;

            UpdateColor();
            ShowTe(curEventOrProgress);
        }

        public void UpdateInfo(int _Index, TplTutorialEvent _Event)
        {
            tutorEvent = _Event;
            int landProgress = Singleton<GamePlayerMng>.Instance.DreamlandGetTutorialProgress(_Event.dreamland);
            // The row is clickable while tutorial progress is at most the index: for index 1,
            // progress 0 or 1 allows it and progress 2 does not.
            canClick = landProgress < _Index + 1;

            this.gameObject.SetActive(true);
            isTutor = true;

            texTitle.text = _Event.desc;
            texFloor.text = string.Empty;
            texNum.text = string.Empty;
            imgAp.enabled = false;

            UpdateColor();
            ShowTe(true);
        }

        public void HideInfo()
        {
            gameObject.SetActive(false);
        }

        void ShowTe(bool _Value)
        {
            btnTe.gameObject.SetActive(_Value);
            imgTe.gameObject.SetActive(_Value);
        }

        /// <summary>
        /// 确定按钮点击
        /// </summary>

        void SureClick()
        {
            if (!canClick)
                return;
            
            if (isTutor)
            {
                ITutorialData tutordata = new ITutorialData(tutorEvent);
                MonoSingleton<QApp>.Instance.EnterScene(eSceneType.TutorialBattling, tutordata);
                return;
            }

            // Floor rows always enter zone 1; difficulty rows pass their index as the zone.
            int zone = 1;
            if (diff)
                zone = index;

            IDreamData data = new IDreamData(IDreamDataType.Game, landid, teamId, zone, null);
            MonoSingleton<GameMng>.Instance.StartDream(data);
        }

        /// <summary>
        /// 更新颜色
        /// </summary>
        void UpdateColor()
        {
            // A null material restores the default look, so a row that becomes clickable again
            // loses the grey material.
            Material mat = canClick ? null : MaterialTool.GetMaterial(eCustomMaterial.Mat_NoColor);
            imgAp.material = mat;
            imgBg.material = mat;
            btnTe.image.material = mat;
            imgTe.material = mat;

            Color color = canClick ? Color.white : Color.gray;
            texNum.color = color;
            texTitle.color = color;
        }

        /// <summary>
        /// 查看通关
        /// </summary>
        void BtnLookTeClick()
        {
            // The preview stays closed until the tutorial guide reports it is finished.
            if (!MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial))
                return;

            JsonItemModel data = null;
            if (isTutor)
            {
                // Tutorial rows preview the first row of the event's rewards table. Dreamland rows
                // ask the template for this index and mode, and a missing template or reward opens
                // nothing.
                data = new JsonItemModel(tutorEvent.rewards[0, 0], tutorEvent.rewards[0, 1]);
            }
            else
            {
                var tpl = TplDreamland.GetTpl(landid);
                if (tpl == null)
                    return;
                var ze = tpl.GetProgressReward(index, diff);
                if (ze == null)
                    return;

                data = new JsonItemModel(ze[0], ze[1]);
            }
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.GamePopup, QUIName_DreamAndGame.GoodShowUICtr.ToString(), data);
        }

        #endregion
    }
}
