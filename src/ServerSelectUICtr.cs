using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class ServerSelectUICtr : QUIPanel
    {
        Button btnAll;
        Button btnLate;

        RectTransform parent;
        Action<JsonServerInfo> del;

        GameObject goPrefab;
        List<ServerItem> listUI;

        Sprite[] sprServerState;
        Sprite[] sprBtnState;

        Dictionary<int, JsonServerInfo> dicAll;
        Dictionary<int, JsonServerInfo> dicLate;

        Button btnPre;

        #region 生命周期
        public override void Init()
        {
            base.Init();

            parent = GetGo("Parent").transform as RectTransform;
            goPrefab = QLoad.LoadGo(eABType.LoginPrefab, "ServerItem");
            listUI = new List<ServerItem>();

            sprServerState = new Sprite[3];
            sprServerState[0] = QLoad.LoadSprite(eABType.LoginSprite, "state0");
            sprServerState[1] = QLoad.LoadSprite(eABType.LoginSprite, "state1");
            sprServerState[2] = QLoad.LoadSprite(eABType.LoginSprite, "state2");

            sprBtnState = new Sprite[2];
            sprBtnState[0] = QLoad.LoadSprite(eABType.LoginSprite, "normal");
            sprBtnState[1] = QLoad.LoadSprite(eABType.LoginSprite, "press");

            btnAll = InitBtnHaveSound("btnAll", BtnAllClick);
            btnLate = InitBtnHaveSound("btnLate", BtnLateClick);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            del = _Arg[0] as Action<JsonServerInfo>;
            dicAll = _Arg[1] as Dictionary<int, JsonServerInfo>;
            dicLate = _Arg[2] as Dictionary<int, JsonServerInfo>;

            if (btnPre != null)
            {
                if (btnPre == btnLate)
                {
                    BtnLateClick();
                }
                else
                {
                    BtnAllClick();
                }
            }
            else
            {
                BtnLateClick();
            }
        }
        #endregion

        #region 功能函数
        void InsInfo(int _Num)
        {
            var count = listUI.Count;

            if (count < _Num)
            {
                for (var i = count; i < _Num; i++)
                {
                    GameObject go = GameObject.Instantiate(goPrefab, parent);
                    var ui = go.GetComponent<ServerItem>();
                    ui.Init(sprServerState, BtnSureServe);
                    listUI.Add(ui);
                }
            }
            else if (_Num < count)
            {
                for (var i = _Num; i < count; i++)
                {
                    listUI[i].HideInfo();
                }
            }

            parent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (_Num + 1) / 2 * 44 + 10);
        }
        #endregion

        #region 按钮事件
        void BtnSureServe(JsonServerInfo _Info)
        {
            del(_Info);
            CloseSelf();
        }

        void BtnAllClick()
        {
            btnAll.image.sprite = sprBtnState[1];
            btnLate.image.sprite = sprBtnState[0];
            UpdateInfo(dicAll);
            btnPre = btnAll;
        }

        void BtnLateClick()
        {
            btnAll.image.sprite = sprBtnState[0];
            btnLate.image.sprite = sprBtnState[1];
            UpdateInfo(dicLate);
            btnPre = btnLate;
        }
        #endregion

        #region 更新界面信息
        void UpdateInfo(Dictionary<int, JsonServerInfo> _List)
        {
            InsInfo(_List.Count);
            var list = _List.Keys.ToList();
            for (var i = 0; i < _List.Count; i++)
            {
                listUI[i].ShowInfo(_List[list[i]]);
            }
        }
        #endregion

#if _HOTFIXSCRIPTS_
		#region hotfix	
		public void cbk() { base.Init(); }
		public void cbl(object[] P0) { base.Enter(P0); }
		#endregion	
#endif
    }
}
