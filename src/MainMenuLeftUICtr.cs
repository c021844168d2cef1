using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class MainMenuLeftUICtr : MainMenuTwoCommon
    {
        #region 界面控件
        QButton btnDraw;
        QButton btnShop;
        QButton btnShiBei;
        QButton btnAnim;
        QButton btnWeapon;
        QButton btnTask;

        Image imgDraw;
        Image imgShop;
        Image imgShiBei;
        Image imgAnim;
        Image imgWeapon;
        Image imgTask;

        Text texDraw;
        Text texShop;
        Text texShiBei;
        Text texAnim;
        Text texWeapon;
        Text texTask;

        Image imgTaskRedPoint;
        Image imgWeaponPoint;
        Image imgDrawPoint;
        Image imgShiBeiPoint;

        Dictionary<int, bool> dicLock;

        List<string> strDraw;
        List<string> strShop;
        List<string> strShiBei;
        List<string> strAnim;
        List<string> strWeapon;
        List<string> strTask;

        public MainMenuLeftUICtr()
        {
            dicLock = new Dictionary<int, bool>();

            strDraw = new List<string> { "鲸背上的空中楼阁吸引住了少年的目光。", "少年使出梯云纵，腾空而起，十个呼吸后登上了楼阁。", "楼阁的大门少年推不开。", "从窗户往里望，少年看到了满楼的经书和卷轴，这应该是座图书馆。" };
            strShop = new List<string> { "商店老板拦住了试图走入的少年。", "“我们这儿只做有缘人的生意。”老板弹了弹手中的一叠入场券，如是说道。" };
            strShiBei = new List<string> { "巨大的石碑高耸入云，古老但没有一丝裂纹。", "少年仰着脖子绕到石碑正面，这石碑上赫然写着三个大字：“地三鲜”。", "少年靠得更近，终于发现一行隶书小字：“拓印天下武学，封印之物方见天日。”" };
            strAnim = new List<string> { "这是一座破旧的木牌坊，少年抬头看见牌坊上写了个“甲”字。", "少年认为这是一个线索，他在方圆十里找了三日，始终没有找到写有“乙”字的牌坊。" };
            strWeapon = new List<string> { "神兵阁的门一直紧锁着，少年在门口坐等了三日后终于无奈离开。", "这三日内，少年数了无数次，神兵阁门前的十八般兵器的雕塑只有十七座，没有剑。" };
            strTask = new List<string> { "少年每天都会经过这座桥。", "桥上的行人很多，不时会有人扔几个铜钱到水里。", "“噗通，噗通。”每次铜钱落水时，少年总感觉水里有个影子在动。" };
        }
        #endregion

        #region 生命周期
        public override void Init()
        {
            base.Init();

            btnDraw = InitQBtnHaveSound("btnDraw", BtnDrawClick);
            btnShop = InitQBtnHaveSound("btnShop", BtnShopClick);
            btnShiBei = InitQBtnHaveSound("btnShiBei", BtnShiBeiClick);
            btnAnim = InitQBtnHaveSound("btnAnim", BtnAnimClick);
            btnWeapon = InitQBtnHaveSound("btnWeapon", BtnWeaponClick);
            btnTask = InitQBtnHaveSound("btnTask", BtnTaskClick);

            texDraw = GetTex("texDrawName");
            texShop = GetTex("texShopName");
            texShiBei = GetTex("texShiBeiName");
            texAnim = GetTex("texAnimName");
            texWeapon = GetTex("texWeaponName");
            texTask = GetTex("texTaskName");

            imgDraw = GetImg("imgDrawBg");
            imgShop = GetImg("imgShopBg");
            imgShiBei = GetImg("imgShiBeiBg");
            imgAnim = GetImg("imgAnimBg");
            imgWeapon = GetImg("imgWeaponBg");
            imgTask = GetImg("imgTaskBg");

            AddInfo(1, btnDraw, imgDraw, texDraw);
            AddInfo(2, btnShop, imgShop, texShop);
            AddInfo(3, btnShiBei, imgShiBei, texShiBei);
            AddInfo(4, btnAnim, imgAnim, texAnim);
            AddInfo(5, btnWeapon, imgWeapon, texWeapon);
            AddInfo(6, btnTask, imgTask, texTask);

            imgTaskRedPoint = GetImg("imgTaskPoint");
            imgWeaponPoint = GetImg("imgWeaponPoint");
            imgDrawPoint = GetImg("imgDrawPoint");
            imgShiBeiPoint = GetImg("imgShiBeiPoint");

            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetTaskRes, CallBackTask);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetSteleRes, CallBackShiBei);
            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.GuideEnd, GuidexEnd);
        }

        public override void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GetTaskRes, CallBackTask);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GetSteleRes, CallBackShiBei);
            MonoSingleton<QEventSingleton>.Instance.RemoveEvent(QEventName.GuideEnd, GuidexEnd);
        }

        public override void UpdatePanel()
        {
            base.UpdatePanel();

            UpdateModelState();

            UpdateTaskState();
            imgWeaponPoint.gameObject.SetActive(HaveWeapon());
            imgDrawPoint.gameObject.SetActive(HaveDraw());
            UpdateShiBeiState();
        }
        #endregion

        #region 功能函数
        //根据临时条件判定功能是否开放
        void UpdateModelState()
        {
            OpenOrCloseModel(1, true);
            OpenOrCloseModel(2, MonoSingleton<QGuideManager>.Instance.IsOpenedGameSys(eTplType.Tutorial_Shop));
            OpenOrCloseModel(3, MonoSingleton<QGuideManager>.Instance.IsOpenedGameSys(eTplType.Tutorial_ShiBei1));
            OpenOrCloseModel(4, MonoSingleton<QGuideManager>.Instance.IsOpenedGameSys(eTplType.Tutorial_Anim));
            OpenOrCloseModel(5, MonoSingleton<QGuideManager>.Instance.IsOpenedGameSys(eTplType.Tutorial_Weapon));
            OpenOrCloseModel(6, MonoSingleton<QGuideManager>.Instance.IsOpenedGameSys(eTplType.Tutorial_Task));
            btnAnim.gameObject.SetActive(!(QApp.GetGameType() == eGameType.Version));
        }

        //统一对开放的功能开放逻辑
        void OpenOrCloseModel(int _Index, bool _Info)
        {
            if (!dicLock.ContainsKey(_Index))
            {
                dicLock.Add(_Index, false);
            }

            dicLock[_Index] = _Info;
            GetInfoBtn(_Index).HaveColor(_Info);
            GetInfoBg(_Index).enabled = _Info;
            GetInfoName(_Index).enabled = _Info;
        }
        #endregion

        #region 按钮事件
        void BtnDrawClick()
        {
            bool info = dicLock[1];
            if (info)
            {
                MonoSingleton<QApp>.Instance.EnterScene(eSceneType.Draw, null);
            }
            else
            {
                MonoSingleton<DialogMng>.Instance.ShowInfo(strDraw);
            }
        }

        void BtnShopClick()
        {
            bool info = dicLock[2];
            if (info)
            {
                bool isTri = MonoSingleton<QGuideManager>.Instance.TriggerTutorial(eTplType.Tutorial_Shop);
                if (isTri)
                {
                    OpenPanel(QUIName_Game.ShopUICtr);
                }
            }
            else
            {
                MonoSingleton<DialogMng>.Instance.ShowInfo(strShop);
            }
        }

        void BtnShiBeiClick()
        {
            bool info = dicLock[3];
            if (info)
            {
                OpenPanel(QUIName_Game.GameShiBeiUICtr);
            }
            else
            {
                MonoSingleton<DialogMng>.Instance.ShowInfo(strShiBei);
            }
        }

        void BtnAnimClick()
        {
            var info = dicLock[4];
            if (info)
            {
                MonoSingleton<RobotMng>.Instance.Enter();
            }
            else
            {
                MonoSingleton<DialogMng>.Instance.ShowInfo(strAnim);
            }
        }

        void BtnWeaponClick()
        {
            var info = dicLock[5];
            if (info)
            {
                MonoSingleton<QGuideManager>.Instance.TriggerTutorial(eTplType.Tutorial_Weapon);
                OpenPanel(QUIName_Game.GameWeaponUICtr);
            }
            else
            {
                MonoSingleton<DialogMng>.Instance.ShowInfo(strWeapon);
            }
        }

        void BtnTaskClick()
        {
            var info = dicLock[6];
            if (info)
            {
                bool isTri = MonoSingleton<QGuideManager>.Instance.TriggerTutorial(eTplType.Tutorial_Task);
                if (isTri)
                {
                    OpenPanel(QUIName_Game.TaskUICtr);
                }
            }
            else
            {
                MonoSingleton<DialogMng>.Instance.ShowInfo(strTask);
            }
        }

        void OpenPanel(QUIName_Game _Type)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.GamePrefab, _Type.ToString());
        }
        #endregion

        #region 更新小红点状态
        //任务是否有小红点
        void UpdateTaskState()
        {
            imgTaskRedPoint.gameObject.SetActive(HaveTask());
        }

        //石碑研究是否有小红点
        void UpdateShiBeiState()
        {
            imgShiBeiPoint.gameObject.SetActive(HaveShiBei());
        }
        #endregion

        #region 判断系统是否已经开放
        //是否有小红点
        public static bool HaveInfo()
        {
            bool info = HaveTask() || HaveShiBei() || HaveWeapon() || HaveDraw();
            return info;
        }

        //任务系统判断
        static bool HaveTask()
        {
            bool info = Singleton<GamePlayerMng>.Instance.GetTaskStates() && MonoSingleton<QGuideManager>.Instance.IsOpenedGameSys(eTplType.Tutorial_Task);
            return info;
        }

        //石碑系统判断
        static bool HaveShiBei()
        {
            bool info = ShiBeiStudyUICtr.HaveInfo() || ShiBeiCardUICtr.HaveInfo();
            if (info)
            {
                info = MonoSingleton<QGuideManager>.Instance.IsOpenedGameSys(eTplType.Tutorial_ShiBei1);
            }
            return info;
        }

        //神兵阁系统判断
        static bool HaveWeapon()
        {
            List<TplData> listData = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Weapon);
            bool info = false;
            for (var i = 0; i < listData.Count; i++)
            {
                var id = listData[i].id;
                info = GameWeaponInfoUICtr.CanUpgrade(id);
                if (info) { break; }
            }

            if (info)
            {
                info = MonoSingleton<QGuideManager>.Instance.IsOpenedGameSys(eTplType.Tutorial_Weapon);
            }
            return info;
        }

        //抽卡系统判断
        static bool HaveDraw()
        {
            bool info = 0 < Singleton<GamePlayerMng>.Instance.GetGoodNum(TplItem.heroReelId);
            return info;
        }
        #endregion

        #region 网络回调
        void CallBackTask(JToken _Token)
        {
            if (gameObject != null && gameObject.activeInHierarchy)
            {
                var info = _Token["TaskModel"].ToObject<JsonTaskModel>();
                Singleton<GamePlayerMng>.Instance.UpdateTaskInfo(info);
                UpdateTaskState();
            }
        }

        void CallBackShiBei(JToken _Token)
        {
            if (gameObject != null && gameObject.activeInHierarchy)
            {
                var info = _Token["Stele"].ToObject<Dictionary<int, JsonSteleModel>>();
                Singleton<GamePlayerMng>.Instance.UpdateSteleInfo(info);
                UpdateShiBeiState();
            }
        }
        #endregion

        #region 收到引导完成事件
        void GuidexEnd(object _Info)
        {
            List<int> _List = _Info as List<int>;
            eTplType _Type = (eTplType)_List[0];
            int _StepId = _List[1];

            if (_Type == eTplType.Tutorial_Task)
            {
                var num = MonoSingleton<TplTool>.Instance.GetTplDatas(_Type).Count;
                if (num == _StepId)
                {
                    OpenPanel(QUIName_Game.TaskUICtr);
                }
            }
            else if (_Type == eTplType.Tutorial_Shop)
            {
                var num = MonoSingleton<TplTool>.Instance.GetTplDatas(_Type).Count;
                if (num == _StepId)
                {
                    OpenPanel(QUIName_Game.ShopUICtr);
                }
            }
        }
        #endregion

#if _HOTFIXSCRIPTS_
		#region hotfix	
		public void cbm() { base.Init(); }
		public void cbn() { base.End(); }
		public void cbo() { base.UpdatePanel(); }
		#endregion	
#endif
    }
}
