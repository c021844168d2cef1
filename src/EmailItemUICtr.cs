/*
 * One row in the mail list: Init wires the row button and text fields and stores the click
 * callback, ShowInfo fills and shows the row for one mail, HideInfo hides it, and a click hands
 * the stored mail back to the owner.
 */
using UnityEngine.UI;
using System;

namespace JiangHu
{
    public class EmailItemUICtr : QUIBase
    {
        Text texTitle;
        Text texSource;
        Text texTimer;

        Action<JsonMailModel> del;
        JsonMailModel model;

        public void Init(Action<JsonMailModel> _Click)
        {
            del = _Click;
            InitBtnHaveSound("btnEmail", BtnClick);
            texTitle = GetTex("TexTitle");
            texSource = GetTex("TexSource");
            texTimer = GetTex("TexTimer");
        }

        public void ShowInfo(JsonMailModel _Model)
        {
            model = _Model;
            gameObject.SetActive(true);
            texTitle.text = _Model.Title;
            texSource.text = GetSource(_Model.From);
            texTimer.text = QTool.TranTimeToStr(_Model.Time);
        }

        string GetSource(string _Info)
        {
            return "系统";
        }

        public void HideInfo()
        {
            gameObject.SetActive(false);
        }

        void BtnClick()
        {
            // Init and ShowInfo must both have run before a click, since the callback and the mail
            // are only stored there.
            del(model);
        }
    }
}
