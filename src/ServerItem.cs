/*
 * Displays one server as a clickable row: Init stores the status sprites and a selection callback,
 * ShowInfo must then fill and show the row, and a click hands the last shown server to that
 * callback.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class ServerItem : QUIBase
    {
        Button imgState;
        Text texName;

        Sprite[] sprArray;
        Action<JsonServerInfo> del;
        JsonServerInfo info;

        public void Init(Sprite[] _State, Action<JsonServerInfo> _Del)
        {
            imgState = InitBtnHaveSound("imgState", BtnSureClick);
            texName = GetTex("texName");

            sprArray = _State;
            del = _Del;
        }

        public void ShowInfo(JsonServerInfo _Info)
        {
            gameObject.SetActive(true);
            info = _Info;
            // Status indexes the sprite array directly, so it must be within its range (0 to 2 for
            // the three sprites ServerSelectUICtr passes).
            imgState.image.sprite = sprArray[info.Status];
            texName.text = "幻境" + info.Id + " " + info.Name;
        }

        public void HideInfo()
        {
            gameObject.SetActive(false);
        }

        void BtnSureClick()
        {
            // Passes the info from the most recent ShowInfo call.
            del(info);
        }
    }
}
