/*
 * Mail panel that lists the player's mails on the left and shows one selected mail with its
 * rewards on the right. UpdatePanel reads the mail list from GamePlayerMng, grows or hides a pool
 * of row controls and selects the first mail, and clicking a row calls back into the single-mail
 * ShowInfo. The claim button sends the selected mail's position in the list to the server, and the
 * FetchMailRes handler removes the entry at the returned index and redraws. The handler is
 * registered in Init and removed in End.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;
using System;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
    public class EmailUICtr : QUIPanel
    {
        GameObject goPrefab;
        RectTransform traParent;
        List<EmailItemUICtr> listUI;

        Text texNone;

        Text texTitle;
        Text texSource;
        Text texTime;
        Text texContext;
        GameObject goRight;
        GameObject goReward;
        GoodUICtr[] goodsUI;
        int uiLength;

        JsonMailModel curMail;
        /// <summary>
        /// After ShowInfo(List) this is the same list object as the player's mail list, so the
        /// index sent on claim and the later removal refer to the displayed order.
        /// </summary>
        List<JsonMailModel> datas;

        public override void Init()
        {
            base.Init();
            texNone = GetTex("texNone");
            InitSomeInfo();
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.FetchMailRes, CallBackFetchMail);
        }

        protected override void End()
        {
            base.End();
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.FetchMailRes, CallBackFetchMail);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            UpdatePanel();
            List<JsonMailModel> _Info = Singleton<GamePlayerMng>.Instance.model.MailInfo.Mail;
            // The empty-mail hint shows only for a list that exists with no entries; a null list
            // leaves it hidden.
            texNone.gameObject.SetActive(_Info != null && _Info.Count < 1);
        }

        public override void UpdatePanel()
        {
            // Both right-side parts start hidden; the list overload turns goRight back on only
            // when there is at least one mail.
            goRight.SetActive(false);
            goReward.SetActive(false);
            List<JsonMailModel> _Info = Singleton<GamePlayerMng>.Instance.model.MailInfo.Mail;
            ShowInfo(_Info);
        }

        string GetSource(string _Info)
        {
            return "系统";
        }

        void ShowInfo(JsonMailModel _Model)
        {
            curMail = _Model;
            goRight.SetActive(true);
            texTitle.text = _Model.Title;
            texSource.text = GetSource(_Model.From);
            texTime.text = QTool.TranTimeToStr(_Model.Time);
            texContext.text = _Model.Desc;
            if (_Model.ItemList != null && 0 < _Model.ItemList.Count)
            {
                goReward.SetActive(true);
                // Fills one reward slot per item and clears the rest; the item count must not
                // exceed uiLength or goodsUI[i] goes out of range. E.g. 2 items and 4 slots: slots
                // 0 and 1 are shown, slots 2 and 3 are cleared.
                int _Length = _Model.ItemList.Count;
                for (int i = 0; i < _Length; i++)
                    goodsUI[i].ShowInfo(_Model.ItemList[i], -1);
                for (int i = _Length; i < uiLength; i++)
                    goodsUI[i].RemoveGood(true);
            }
            else
                goReward.SetActive(false);
        }

        private void InitSomeInfo()
        {
            InitBtnHaveSound("btnClose", CloseSelf);
            traParent = GetGo("Parent").transform as RectTransform;
            goPrefab = QLoad.LoadGo(eABType.GamePrefab, "EmailItem");
            goRight = GetGo("right");
            texTitle = GetTex("TexTitle");
            texSource = GetTex("TexSource");
            texTime = GetTex("TexTimer");
            texContext = GetTex("TexContext");
            goReward = GetGo("goReward");
            InitBtnHaveSound("btnGet", BtnGetClcik);
            goodsUI = GetTra("rewardParent").GetComponentsInChildren<GoodUICtr>();
            uiLength = goodsUI.Length;
            for (int i = 0; i < uiLength; i++)
                goodsUI[i].Init(GoodUICtr.NormalShowInfo);
            listUI = new List<EmailItemUICtr>();
        }

        private void UpdateEmailInfo()
        {
        }

        private void BtnGetClcik()
        {
            // The position of the selected mail in datas is sent; the response handler removes the
            // entry at the MailIndex it receives.
            var _info = new { MailIndex = datas.IndexOf(curMail) };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.FetchMailReq, _info);
            Singleton<QWaitSerUIMng>.Instance.Show();
        }

        /// <summary>
        /// 邮件界面展示左边的数据
        /// </summary>
        /// <param name="_Info"></param>
        private void ShowInfo(List<JsonMailModel> _Info)
        {
            if (_Info == null)
                return;
            datas = _Info;
            int _InfoSize = _Info.Count;
            int _Size = listUI.Count;
            if (_Size < _InfoSize)
            {
                // Row controls are pooled: new ones are created only when there are more mails
                // than rows, and surplus rows are hidden rather than destroyed.
                for (int i = _Size; i < _InfoSize; i++)
                {
                    EmailItemUICtr _Temp = Instantiate(goPrefab, traParent).GetComponent<EmailItemUICtr>();
                    // Resolves to the single-mail ShowInfo overload, so a row click shows that
                    // mail on the right.
                    _Temp.Init(ShowInfo);
                    listUI.Add(_Temp);
                }
            }
            else if (_InfoSize < _Size)
            {
                for (int i = _InfoSize; i < _Size; i++)
                    listUI[i].HideInfo();
            }
            //调整大小
            float _Y = _InfoSize * 100 + 10;
            // Height is 100 per row plus 10, e.g. 3 mails give 310.
            traParent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _Y);
            //更新
            for (int i = 0; i < _InfoSize; i++)
                listUI[i].ShowInfo(_Info[i]);
            //展示最上面一个
            if (_Info != null && 0 < _Info.Count)
                ShowInfo(_Info[0]);
        }

        void CallBackFetchMail(JToken _Token)
        {
            Singleton<QWaitSerUIMng>.Instance.Hide();
            int _Index = (int)_Token["MailIndex"];
            // Removing from datas also changes the player's list, as both refer to the same
            // object; UpdatePanel then rebuilds the rows and reselects the first mail.
            datas.RemoveAt(_Index);
            Singleton<GamePlayerMng>.Instance.model.MailInfo.Mail = datas;
            UpdatePanel();
        }
    }
}
