/*
 * Builds one dream entry per Dreamland template row, finding each entry's controls by names made
 * from the row id and storing them in the base class's per-index tables. Init must run before
 * UpdatePanel, which marks entries of unopened dreams and then refreshes every red point. A click
 * resumes the saved dream map when it belongs to that dream, opens dream selection for an opened
 * dream, or shows a not-open message. The public static HaveInfo answers the red-point question
 * over all rows without needing a built panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 主界面右半: 梦境入口(Dreamland 表每行一个); 点击打开梦境选择界面, 或继续该梦境保存的进度
    /// </summary>
    public class MainMenuRightUICtr : MainMenuTwoCommon
    {
        #region 界面控件
        /// <summary>
        /// Dream ids in table order, the order UpdatePanel and the red-point refresh walk. Init
        /// clears this list first, so a repeated Init does not duplicate entries.
        /// </summary>
        List<int> dreamIds = new List<int>();
        /// <summary>
        /// Red-point image for each dream, keyed by dream id rather than by position.
        /// </summary>
        Dictionary<int, Image> dicPoint = new Dictionary<int, Image>();
        #endregion

        #region 生命周期
        public override void Init()
        {
            base.Init();

            dreamIds.Clear();
            dicPoint.Clear();
            List<TplData> datas = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Dreamland);
            for (int i = 0; i < datas.Count; i++)
            {
                TplDreamland tpl = datas[i] as TplDreamland;
                int id = tpl.id;
                // id is declared inside the loop, so each button's closure keeps its own dream id.
                // For id 3 the controls looked up are btnDream3, imgDream3Bg, texDream3Name and
                // imgDream3Point.
                QButton btn = InitQBtnHaveSound("btnDream" + id, () => BtnDreamClick(id));
                Image bg = GetImg("imgDream" + id + "Bg");
                Text texName = GetTex("texDream" + id + "Name");
                texName.text = tpl.name;
                // The controls are stored under the dream id, so GetInfoBtn, GetInfoBg and
                // GetInfoName are later called with dream ids.
                AddInfo(id, btn, bg, texName);
                dicPoint[id] = GetImg("imgDream" + id + "Point");
                dreamIds.Add(id);
            }
        }

        public override void UpdatePanel()
        {
            base.UpdatePanel();

            for (int i = 0; i < dreamIds.Count; i++)
            {
                int id = dreamIds[i];
                // For a dream that is not open, HaveColor gets false and the background and name
                // are disabled. The button stays wired, so BtnDreamClick handles the click and
                // shows the not-open message.
                bool open = Singleton<GamePlayerMng>.Instance.GetIsOpenDream(id);
                GetInfoBtn(id).HaveColor(open);
                GetInfoBg(id).enabled = open;
                GetInfoName(id).enabled = open;
            }
            // Runs after the open states are set. The red points depend on the same open check.
            UpdateDreamlandEventState();
        }
        #endregion

        #region 功能函数
        /// <summary>
        /// 是否正在主界面的第_Index个指引 (QGuideManager.guideMainMenuIndex)
        /// </summary>
        public bool IsGuideing(int _Index)
        {
            return MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideMainMenuIndex[_Index], eTplType.Tutorial);
        }

        /// <summary>
        /// 秘境事件小红点
        /// </summary>
        public void UpdateDreamlandEventState()
        {
            for (int i = 0; i < dreamIds.Count; i++)
            {
                int id = dreamIds[i];
                // Each point follows the private HaveInfo(id), so a dream that is not open never
                // shows one.
                dicPoint[id].gameObject.SetActive(HaveInfo(id));
            }
        }

        /// <summary>
        /// 是否有小红点: 已开启的梦境中有事件奖励可领
        /// </summary>
        public static bool HaveInfo()
        {
            List<TplData> datas = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Dreamland);
            for (int i = 0; i < datas.Count; i++)
            {
                // Stops at the first opened dream that has something to claim. An empty table
                // gives false.
                if (HaveInfo(datas[i].id))
                {
                    return true;
                }
            }
            return false;
        }

        static bool HaveInfo(int _Id)
        {
            // The open check comes first, so DreamlandEventUICtr is only asked about dreams that
            // are open.
            return Singleton<GamePlayerMng>.Instance.GetIsOpenDream(_Id) && DreamlandEventUICtr.HaveInfo(_Id);
        }
        #endregion

        #region 按钮事件
        void BtnDreamClick(int _Id)
        {
            CacheDreamlandMapData map = Singleton<GamePlayerMng>.Instance.GetDreamlandMap();
            // The saved map is checked before the open state, so clicking the dream it belongs to
            // resumes that run instead of opening selection. A map saved for another dream does
            // not block choosing this one.
            if (map != null && map.dreamlandId == _Id)
            {
                //继续保存的梦境(DreamMapMng.Enter 不传数据即继续)
                MonoSingleton<QApp>.Instance.EnterScene(eSceneType.Dream, null);
            }
            else if (Singleton<GamePlayerMng>.Instance.GetIsOpenDream(_Id))
            {
                DreamModelSelectUICtr.ShowInfo(_Id, false);
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_NoOpen));
            }
        }
        #endregion
    }
}
