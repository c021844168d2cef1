/*
 * The avatar picker panel. Enter collects hero icons, and a coroutine lays them out in a pooled
 * list of ChangeIconItem cells. Choosing an icon other than the current head sends a request and
 * shows a wait indicator. The response handler, registered in Init and removed in End, applies the
 * chosen id on success.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 设置改变头像界面
    /// </summary>
    public class SettingChangeIconUICtr : QUIPanel
    {
        #region Field

        RectTransform traParent;
        List<ChangeIconItem> listInfo;
        GameObject goPrefab;

        /// <summary>
        /// Holds the id from the last request until the response arrives, when CallBack applies it.
        /// </summary>
        int wantId = -1;

        #endregion

        #region Unity

        public override void Init()
        {
            base.Init();

            goPrefab = QLoad.LoadGo(eABType.GamePrefab, "ChangeIconItem");
            listInfo = new List<ChangeIconItem>();

            traParent = GetTra("Parent") as RectTransform;
            
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.SetHeadIdRes, CallBack);
        }

        IEnumerator IeAnim(Dictionary<int, Sprite> _Dic)
        {
            yield return 0;
            var lstKeys = _Dic.Keys.ToList();
            int keyCount = lstKeys.Count;

            int itemCount = listInfo.Count;
            if (itemCount < keyCount)
            {
                // Cells are pooled across Enter calls: missing ones are created and initialised
                // once, extra ones are hidden, and equal counts change nothing.
                for (int i = itemCount; i < keyCount; i++)
                {
                    ChangeIconItem item = Instantiate(goPrefab, traParent).GetComponent<ChangeIconItem>();
                    item.Init(BtnSelectHeroIcon);
                    listInfo.Add(item);
                }
            }
            else
            {
                if (keyCount < itemCount)
                {
                    for (int i = keyCount; i < itemCount; i++)
                    {
                        listInfo[i].Hide();
                    }
                }
            }

            for (int i = 0; i < keyCount; i++)
            {
                int key = lstKeys[i];
                // Each cell is shown after the end of a frame, so the icons fill in one per frame.
                yield return new WaitForEndOfFrame();
                listInfo[i].Show(key, _Dic[key]);
            }

            // The integer arithmetic runs before the conversion to float: 5 icons give 135 * 8 / 4
            // = 270.
            float height = 135 * (keyCount + 3) / 4;
            traParent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
        }

        protected override void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.SetHeadIdRes, CallBack);
        }

        #endregion

        #region Custom

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            // 初始化选择英雄头像
            var heros = SpriteGetTool.GetHeroFangIcons();
            StartCoroutine(IeAnim(heros));
        }

        void BtnSelectHeroIcon(int _HeroId)
        {
            if (Singleton<GamePlayerMng>.Instance.model.HeadId != _HeroId)
            {
                wantId = _HeroId;
                var info = new { HeadId = _HeroId };
                MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.SetHeadIdReq, info);
                Singleton<QWaitSerUIMng>.Instance.Show();
            }
        }

        void CallBack(JToken _Token)
        {
            bool isok = (int)_Token["Result"] == 1;
            // The wait indicator hides on any result, but only success updates the head and closes
            // the panel; on failure the panel stays open.
            Singleton<QWaitSerUIMng>.Instance.Hide();
            if (isok)
            {
                Singleton<GamePlayerMng>.Instance.model.HeadId = wantId;
                CloseSelf();
            }
        }

        #endregion Custom
    }
}
