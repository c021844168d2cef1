/*
 * Shows the battle victory popup: a random line of text, a fade-in of the panel's graphics, win
 * audio and a row of rewarded items. Open is the static entry that passes the item list on, and
 * Enter reads that list as its first argument. BtnSureClick hands control back to the battle
 * manager to end the battle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
namespace JiangHu
{
    public class RobotWinUICtr:QUIPanel
    {
        private Text texDesc;
        private List<Graphic> info;
        private List<GoodUICtr> listsGood;
        private RectTransform parent;
        List<string> infos = new List<string>
        {
            "少年胜利啦",
        };
        public override void Init()
        {
            base.Init();
            InitBtnHaveSound("BtnSure", BtnSureClick);
            texDesc = GetTex("TexDesc");

            parent = GetTra("goGoodParent") as RectTransform;
            info = new List<Graphic>();
            QExtend.GetCom(transform, info);
            listsGood = new List<GoodUICtr>();
        }
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // Every graphic is first made fully transparent, then the second loop starts
            // one-second linear fades back to full opacity.
            for (int i = 0; i < info.Count; i++)
            {
                Color col = info[i].color;
                col.a = 0;
                info[i].color = col;
            }
            for (int i = 0; i < info.Count; i++)
            {
                info[i].DOFade(1f, 1).SetEase(Ease.Linear);
            }
            texDesc.text = GetDesc();
            // A first argument that is not an item list gives null, which UpdateInfo treats as
            // zero items.
            List<JsonItemModel> _Items = _Arg[0] as List<JsonItemModel>;
            UpdateInfo(_Items);
            MonoSingleton<QAudioSingleton>.Instance.PlayMusicAudio(null, 0.5F);
            MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_win, 1);
        }
        private void UpdateInfo(List<JsonItemModel> _Items)
        {
            GameObject go = QLoad.LoadGo(eABType.UnlessLoginPrefab, "GoodUICtr");
            int count = _Items == null ? 0 : _Items.Count;
            int listsGoodCount = listsGood.Count;
            // Item views are pooled and reused across openings: with 2 views and 5 items, three
            // more are instantiated; with 5 views and 2 items, views 2 to 4 get
            // ShowOrHideCount(false).
            if (listsGoodCount < count)
            {
                for (int i = listsGoodCount; i < count; i++)
                {
                    var g = Instantiate(go, parent);
                    var goodUICtr = g.GetComponent<GoodUICtr>();
                    goodUICtr.Init(GoodUICtr.NormalShowInfo);

                    listsGood.Add(goodUICtr);
                }
            }
            else if (count < listsGoodCount)
            {
                for (int i = count; i < listsGoodCount; i++)
                {
                    listsGood[i].ShowOrHideCount(false);
                }
            }
            for (int i = 0; i < count; i++)
            {
                listsGood[i].ShowInfo(_Items[i]);
            }
            parent.ForceUpdateRectTransforms();
        }
        private void BtnSureClick()
        {
            MonoSingleton<RobotBattlingMng>.Instance.EndBattling();
        }
        string GetDesc()
        {
            // With a single line in infos, the same text is shown each time.
            string inF = infos[QTool.RangeInt(infos.Count)];
            return inF;
        }
        public static void Open(List<JsonItemModel> _Items)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.UnlessLoginPrefab, QUIName_Robot.RobotWinUICtr.ToString(), _Items);
        }
    }
}
