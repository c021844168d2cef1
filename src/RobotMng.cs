/*
 * Manages the robot scene: Init registers handlers for four server responses once, Enter loads the
 * scene's assets behind a loading screen and then opens the shared background and main UI, and
 * OpenSys swaps the active arena or expedition subsystem. The handlers turn each JSON reply into
 * model objects and pass them to the player or battle managers. The energy handler also updates
 * the main UI stored by OpenSys. TranInfoToPower is a static helper that folds a robot's property
 * list into one combat power number.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class RobotMng : MonoSingleton<RobotMng>, ISceneCtr
    {
        /// <summary>
        /// Set by Init so the handlers are registered only once, even if Init is called again.
        /// </summary>
        bool inited;

        /// <summary>
        /// Subsystem entered through OpenSys; null while only the main UI is shown.
        /// </summary>
        IRobotSys curSys;

        /// <summary>
        /// Main UI from the last OpenSys call; ChangeEnergyRes skips UI updates while it is null.
        /// </summary>
        RobotMainUICtr uiCtr;
        

        /// <summary>
        /// 初始化机器人
        /// </summary>
        public void Init()
        {
            if (!inited)
            {
                inited = true;

                //消息-获取挑战结果消息返回
                MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GundamBattleRes, CallBackGundamBattleRes);
                //消息-添加战姬返回
                MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.AddGundamRes, CallBackAddGundamRes);
                //消息-替换装备
                MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.EquipChangeRes, EquipChangeRes);
                //消息-体力改变信息返回
                MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.ChangeEnergyRes, ChangeEnergyRes);
            }
        }
        /// <summary>
        /// 进入机器系统
        /// </summary>
        public void Enter()
        {
            curSys = null;
            // Progress runs in two halves: it is set to 0.5 once scene resources are loaded, then
            // bundle progress fills the rest, so a bundle progress of 0.4 shows 0.7.
            MonoSingleton<QResourceMng>.Instance.LoadScenesRes(eSceneType.Robot, () =>
            {
                Singleton<LoadingMng>.Instance.StartLoading(false);
                Singleton<LoadingMng>.Instance.UpdtaeProgress(0.5f, string.Empty);
                MonoSingleton<QUISingleton>.Instance.LoadABProgrss(eSceneType.Robot, (_Progress) =>
                {
                    Singleton<LoadingMng>.Instance.UpdtaeProgress(0.5f + 0.5f * _Progress, string.Empty);
                }, () =>
                {
                    Singleton<LoadingMng>.Instance.HideLoading();
                    MonoSingleton<QAudioSingleton>.Instance.PlayMusicAudio(QAudioName.dream_map_bgsound, 0.5f);
                    //打开背景+显示主界面
                    OpenSys(eRobotSys.None);
                });
            }, 2);
        }

        public void End()
        {
            // Restores the game music that Enter replaced.
            MonoSingleton<QAudioSingleton>.Instance.PlayMusicAudio(QAudioName.game_bgSound, 0.5f);
        }

        /// <summary>
        /// 打开一个战姬系统
        /// </summary>
        /// <param name="_Sys"></param>
        public void OpenSys(eRobotSys _Sys)
        {
            // The previous subsystem gets SysExit before the windows are reopened, so switching
            // subsystems never leaves the old one active.
            if (curSys != null)
            {
                curSys.SysExit();
            }
            curSys = null;
            //打开背景+打开界面（共享） 再进入子系统
            MonoSingleton<QUISingleton>.Instance.OpenWindow((eABType)((int)eABType.arana + (int)eABType.UI), QUIName_Robot.RobotBgUICtr.ToString());
            uiCtr = MonoSingleton<QUISingleton>.Instance.OpenPopupNoMask((eABType)((int)eABType.arana + (int)eABType.UI), QUIName_Robot.RobotMainUICtr.ToString()) as RobotMainUICtr;
            if (_Sys != eRobotSys.None)
            {
                IRobotSysData data = null;
                switch (_Sys)
                {
                    case eRobotSys.Arena:
                        data = Singleton<ArenaMng>.Instance.GetData();
                        break;
                    case eRobotSys.Expedition:
                        data = Singleton<ExpeditionMng>.Instance.GetData();
                        break;
                }
                // The data object supplies its own subsystem, which is then entered with that same
                // data.
                curSys = data.GetSys();
                curSys.SysEnter(data);
            }
        }
        /// <summary>
        /// 显示详细信息
        /// </summary>
        public void ShowInfo()
        { }
        /// <summary>
        /// 机器人属性转换为战斗力的系数
        /// </summary>
        public static int TranInfoToPower(List<int> _Pro)
        {
            // w0 scales raw property points into fractions: 1000 points of Hit becomes 0.6.
            float w0 = 6f / 10000f;
            // Speed is inverted, so higher Speed shrinks this divisor: Speed 500 gives 2, Speed
            // 2000 gives 0.5.
            float speed = 1000f / GetRobotPer(_Pro, eRobotProperty.Speed);
            float hit = GetRobotPer(_Pro, eRobotProperty.Hit) * w0;
            float dodge = GetRobotPer(_Pro, eRobotProperty.Dodge) * w0;
            float def = GetRobotPer(_Pro, eRobotProperty.Def) * w0;
            float ptr = GetRobotPer(_Pro, eRobotProperty.Ptr) * w0;
            float crit = GetRobotPer(_Pro, eRobotProperty.Crit) * w0;
            float resi = GetRobotPer(_Pro, eRobotProperty.Resi) * w0;
            // The crit multiplier is also derived from Crit: 2 plus Crit times 0.002.
            float cd = (GetRobotPer(_Pro, eRobotProperty.Crit) * 20f / 10000f) + 2;
            // Integer division: MinAtk 100 and MaxAtk 201 give 150.
            int atk = (GetRobotPer(_Pro, eRobotProperty.MinAtk) + GetRobotPer(_Pro, eRobotProperty.MaxAtk)) / 2;
            float atkx = atk / speed;
            float atky = atkx * (1 + hit) * (1 + ptr) * (1 + crit * cd);
            // Raw Hp is divided by what remains after Def, Dodge and twice Resi, so each of them
            // raises this effective value.
            float hp = GetRobotPer(_Pro, eRobotProperty.Hp) / ((1 - def) * (1 - dodge) * (1 - resi * 2));
            // Example: Speed 500, MinAtk 100, MaxAtk 200, Hp 1000 and all other properties 0 give
            // atkx 75, atky 75, hp 1000 and a product of 75000.
            int power = QTool.FloatCelling(atky*hp);
            return power;
        }

        static int GetRobotPer(List<int> _Info, eRobotProperty _Pro)
        {
            // The list is indexed by the enum's integer value, so it must hold an entry at every
            // property index read above.
            return _Info[(int)_Pro];
        }

        /// <summary>
        /// 消息-添加战姬返回
        /// </summary>
        void CallBackAddGundamRes(JToken _Token)
        {
            List<JsonGundamModel> gundam = _Token["Gundam"].ToObject<List<JsonGundamModel>>();
            int MainGundam = (int)_Token["MainGundam"];
            Singleton<GamePlayerMng>.Instance.AddGundamRes(MainGundam, gundam);
        }

        /// <summary>
        /// 消息-获取挑战结果消息返回
        /// </summary>
        void CallBackGundamBattleRes(JToken _Token)
        {
            var info = _Token["BattleInfo"].ToObject<JsonGundamBattleInfo>();
            MonoSingleton<RobotBattlingMng>.Instance.Enter(info);
        }


        /// <summary>
        /// 消息-替换装备
        /// </summary>
        void EquipChangeRes(JToken _Token)
        {
            var list = _Token["List"].ToObject<Dictionary<int, JsonEquipModel>>();
            Singleton<GamePlayerMng>.Instance.UpdateRobotEquip(list);
        }

        /// <summary>
        /// 消息-体力改变信息返回
        /// </summary>
        void ChangeEnergyRes(JToken _Token)
        {
            var energy = _Token["Energy"].ToObject<JsonApModel>();
            var oldEnergy = Singleton<GamePlayerMng>.Instance.model.Energy;
            // The change is taken against the stored energy before it is overwritten; reading it
            // afterwards would always give 0.
            int changeNum = energy.Num - oldEnergy.Num;
            Singleton<GamePlayerMng>.Instance.model.Energy = energy;
            if (uiCtr != null)
            {
                uiCtr.UpdateEnergy(energy,changeNum);
            }
        }

        /// <summary>
        /// Empty ISceneCtr members; the robot scene is opened through the parameterless Enter
        /// above.
        /// </summary>
        public void Enter(ISceneData _Data)
        { }

        public void Exit()
        { }
    }
}
