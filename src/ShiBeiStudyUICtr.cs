/*
 * Drives the stele study panel. Init registers four network callbacks and End removes them. Enter
 * shows the panel and requests the stele info. Each handled reply goes through
 * UpdateSteleInfo(JToken), which stores the full stele map in the player manager, keeps entries
 * with a nonzero state in dicInfo, sums FinishNum for the title, and then fills a pooled list of
 * items. The static helpers read the player manager's map rather than dicInfo, so the red point
 * reflects whatever the last reply stored there.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Newtonsoft.Json;
using System;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.Events;

namespace JiangHu
{
    public class ShiBeiStudyUICtr : QUIBase
    {
        private Text texTitle;       //  标题
        private GameObject goPrefab; //  预设
        private RectTransform parent;//  父类
        private Image imgStudyPoint;
        private List<ShiBeiStudyItem> listUI;                               //  石碑参悟显示Item列表
        private Dictionary<int, JsonSteleModel> dicInfo;                       //  信息 
        /// <summary>
        /// Set only by the GetSteleRes reply; refresh, start and fetch replies reuse the last
        /// value, and it stays 0 until the first reply arrives.
        /// </summary>
        private int maxSteleNum;                                            //  最大石碑数量
        public ShiBeiStudyUICtr() { }
        //  当  QUIManager  启动的时候初始化
        public void Init(Image imgRed)
        {
            //  获取标题UI
            texTitle = GetTex("texTitle");
            //  预设
            goPrefab = QLoad.LoadGo(eABType.GamePrefab, "ShiBeiStudyItem");
            //   内部UI容器
            listUI = new List<ShiBeiStudyItem>();
            //  内部数据容器
            dicInfo = new Dictionary<int, JsonSteleModel>();
            //  获取Scroll View的content
            parent = GetTra("Parent") as RectTransform;
            //  设置红点
            imgStudyPoint = imgRed;
            //  添加网络回调函数
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetSteleRes, CallBackGetSteleRes);        //  获取服务器信息
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.RefreshSteleRes, CallBackRefresh);       //  刷新服务器信息
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.StartSteleRes, CallBackStart);           //  开始任务
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.FetchSteleRes, CallBackFetch);           //  确认任务
        }
        //  当退出的时候 清楚缓存
        public void End()
        {
            // These must match the four AddEvent calls in Init, with the same callback keys and
            // handlers, so no handler stays attached after the panel closes.
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GetSteleRes, CallBackGetSteleRes);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.RefreshSteleRes, CallBackRefresh);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.StartSteleRes, CallBackStart);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.FetchSteleRes, CallBackFetch);
        }
        //  打开这个UI的时候 初始化显示
        public void Enter()
        {
            // Shows a placeholder 0/9 until the reply supplies the real finished count and
            // MaxSteleNum.
            UpdateTitle(0, 9);
            gameObject.SetActive(true);
            // The reply is dropped by CallBackGetSteleRes unless the panel is active, so SetActive
            // has to come before this request.
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetSteleReq, null);
        }
        //  打开页签的时候调用更新
        public void UpdatePanel()
        {
            UpdateRedPoint();
        }
        //  关闭页面的时候调用此函数
        public void Exit()
        {
            gameObject.SetActive(false);
        }
        private void UpdateRedPoint()
        {
            // The red point shows when HaveInfo finds a stele in state 3, or a state-1 stele that
            // some free hero can take.
            imgStudyPoint.gameObject.SetActive(HaveInfo());
        }
        private void UpdateSteleInfo()
        {
            UpdateRedPoint();
            //  更新数量 多退少补
            int _Num = dicInfo.Count;
            // Items are never destroyed: extra items are hidden and reused later. For example,
            // with 5 items and 3 entries, items 3 and 4 are hidden and items 0 to 2 are refilled
            // below.
            int _count = listUI.Count;
            if (_count < _Num)
            {
                for (int i = _count; i < _Num; i++)
                {
                    ShiBeiStudyItem _Item = UnityEngine.Object.Instantiate(goPrefab, parent).GetComponent<ShiBeiStudyItem>();
                    _Item.Init(this);
                    listUI.Add(_Item);
                }
            }
            else if (_Num < _count)
            {
                for (int i = _Num; i < _count; i++)
                {
                    listUI[i].HideInfo();
                }
            }
            // Item i shows the i-th key in the dictionary's enumeration order.
            List<int> _list = dicInfo.Keys.ToList<int>();
            int _v = _list.Count;
            for (int i = 0; i < _v; i++)
            {
                //  显示信息
                listUI[i].ShowInfo(_list[i], dicInfo[_list[i]]);
            }
            // Each row counts as 190 units tall, plus 10 units of padding, so 3 rows give a
            // content height of 580.
            parent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _v * 190 + 10.0f);
        }
        //  是不是正在参悟
        public static bool Studying(int _Hero)
        {
            // Rebuilds the full list of busy heroes on every call, so calling this per hero
            // repeats the scan of all steles.
            return GetStudyingHero().Contains(_Hero);
        }
        public static List<int> GetStudyingHero()
        {
            List<int> _list = new List<int>();
            foreach (var item in Singleton<GamePlayerMng>.Instance.model.Stele)
            {
                int _state = item.Value.GetSteleState();
                // States 2 and 3 both mark a stele's heroes as busy, while heroes on steles in
                // state 0 or 1 stay free.
                if (_state == 2 || _state == 3)
                {
                    _list.AddRange(item.Value.HeroList);
                }
            }
            return _list;
        }
        //  开始参悟
        public void StartStudying(int _Index, List<int> _Hero)
        {
            // The request carries Index and HeroList, and the reply is handled by CallBackStart.
            var _Param = new { Index = _Index, HeroList = _Hero };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.StartSteleReq, _Param);
        }
        //  完成操作
        public void FinshTask(int _Index, bool _Fast)
        {
            // Fast is sent as 1 or 0 rather than as a bool.
            var _param = new { Index = _Index, Fast = _Fast ? 1 : 0 };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.FetchSteleReq, _param);
        }
        private void UpdateSteleInfo(JToken _Info)
        {
            dicInfo.Clear();
            // The reply must contain a "Stele" object with integer keys. The whole map goes to the
            // player manager before filtering, so the static helpers also see steles in state 0.
            var _Dic = _Info["Stele"].ToObject<Dictionary<int, JsonSteleModel>>();
            Singleton<GamePlayerMng>.Instance.UpdateSteleInfo(_Dic);
            //  服务器传递 JsonSteleModel  model
            int _Num = 0;       //   已操作数量
            foreach (var _Model in _Dic)
            {
                // Summed over every stele, including the hidden state-0 ones; for example,
                // FinishNum values of 1, 0 and 2 give a title of 3.
                _Num += _Model.Value.FinishNum;
                //  是否有需要显示的
                int _State = _Model.Value.GetSteleState();
                if (_State != 0)        //  可选择 正在做 完成   状态显示出来
                {
                    // Add would throw on a duplicate key, which the Clear at the top prevents.
                    dicInfo.Add(_Model.Key, _Dic[_Model.Key]);
                }
            }
            UpdateSteleInfo();
            UpdateTitle(_Num, maxSteleNum);
        }

        private void CallBackGetSteleRes(JToken _Tolen)
        {
            // A Get reply that arrives while the panel is inactive is ignored entirely, including
            // MaxSteleNum, while the other three callbacks update regardless.
            if (this.gameObject != null && this.gameObject.activeInHierarchy)
            {
                maxSteleNum = (int)_Tolen["MaxSteleNum"];
                UpdateSteleInfo(_Tolen);
            }
        }
        private void CallBackRefresh(JToken _Tolen)
        {
            UpdateSteleInfo(_Tolen);
        }
        //  开始
        private void CallBackStart(JToken _Tolen)
        {
            UpdateSteleInfo(_Tolen);
        }
        //  确认
        private void CallBackFetch(JToken _Tolen)
        {
            UpdateSteleInfo(_Tolen);
        }
        //  更新标题
        private void UpdateTitle(int _Now, int _Max)
        {
            texTitle.text = "今日参悟:" + _Now + "/" + _Max;
        }
        //  刷新页签时是否有条目
        public static bool HaveInfo()
        {
            // Stops at the first stele in state 3, or at the first state-1 stele that
            // CheckCanStele accepts; a failed state-1 check leaves the result false and the scan
            // continues.
            bool _b = false;
            foreach (var item in Singleton<GamePlayerMng>.Instance.model.Stele)
            {
                int _State = item.Value.GetSteleState();
                if (_State == 3)
                {
                    _b = true;
                    break;
                }
                else if (_State == 1)
                {
                    _b = CheckCanStele(item.Value);
                    if (_b)
                    {
                        break;
                    }
                }
            }
            return _b;
        }
        public static bool CheckCanStele(JsonSteleModel _Model)
        {
            bool _b = false;
            JsonItemModel item = _Model.Award;
            // Subtracting CardItemAdd from the award's Tid gives the card template id.
            int _tid = item.Tid - TplCard.CardItemAdd;
            TplCard _tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo, _tid) as TplCard;
            eHeroFaction _Fac = QTool.TranFaction(_tpl.faction);
            Dictionary<int, GameHeroModel> _Dic = Singleton<GamePlayerMng>.Instance.GetHeros(_Fac, _tpl.quality);
            // A hero qualifies when it is not busy on any stele, its quality is at least the
            // template's, and it belongs to the template's faction.
            if (0 < _Dic.Count)
            {
                foreach (var _h in _Dic)
                {
                    if (!Studying(_h.Key))
                    {
                        int _q = (int)_h.Value.GetQuality();
                        if ((int)_tpl.quality <= _q && _h.Value.GetTplHero().BelongtoFac(_Fac))
                        {
                            _b = true;
                            break;
                        }
                    } 
                }
            }
            return _b;
        }
    }
}
