/*
 * Shows an announcement popup. OpenActivity fetches the announcement over HTTP, parses the JSON
 * string held in the response's announcement field into an ActivityInfo, and opens the popup with
 * it; Enter then fills the title and description.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JiangHu
{
    [XLua.Hotfix]
    public class ActivityUICtr : QUIPanel
    {
        Text texTitle;
        Text texDesc;

        ScrollRect sr;

        public override void Init()
        {
            base.Init();
            sr = this.GetGo<ScrollRect>("Scroll View");
            texTitle = GetTex("texTitle");
            texDesc = GetTex("texActivity");
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            // Expects an ActivityInfo as the first argument; otherwise info is null and the next
            // line throws.
            ActivityInfo info = _Arg[0] as ActivityInfo;
            string desc = info.Desc;
            // Turns markup line breaks into newlines that Text can render.
            desc = desc.Replace("<br>", "\r\n");
            texTitle.text = info.Title;
            texDesc.text = desc;
            float height = texDesc.preferredHeight;
            // Scrolls only when text exceeds 300 units: 280 stays fixed, 320 scrolls.
            sr.vertical = height > 300;
        }

        public static void OpenActivity()
        {
            string url = QHttpName.GetAnnouncement + "/" + LoginUICtr.getMaxNew();
            MonoSingleton<QHttpMng>.Instance.RequreInfo(url, info =>
            {

                ActivityInfo activityInfo = null;
                try
                {
                    JObject jobj = MsgHepler.TranStrToJO(info);
                    string announcement = jobj.GetValue("announcement").ToString();
                    // The field's value is itself JSON text, so it is parsed again.
                    jobj = MsgHepler.TranStrToJO(announcement);
                    activityInfo = jobj.ToObject<ActivityInfo>();
                }
                catch
                {
                    Debug.Log("获取公告" + info);
                }
                // Nothing opens if the request or parsing failed.
                if (activityInfo != null)
                {
                    MonoSingleton<QUISingleton>.Instance.OpenPopup(eABType.CommonPrefab, QUIName_Common.ActivityUICtr.ToString(), ePopupType.EnterAnim, new object[] { activityInfo });
                } 
            });

        }
    }
}
