/*
 * Works out which asset bundles each scene needs, unloads the previous scene's bundles and loads
 * the new set through QNormalAssetMng while updating the LoadingMng progress bar. LoadScenesRes is
 * the entry point. It calls ClearScenesRes for the scene held in preType and records the new
 * scene. It then builds the bundle list from the Get* group methods and turns each eABType into a
 * path with TranAbToStr. Bundle paths live in abStr, indexed by enum value minus one, so the enum
 * and the list must stay in step.
 */
using System.Collections.Generic;
using SG;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 资源管理器
    /// </summary>
    public class QResourceMng : MonoSingleton<QResourceMng>
    {
        /// <summary>
        /// 上一个场景
        /// </summary>
        private eSceneType preType;

        /// <summary>
        /// ab包名字
        /// </summary>
        private List<string> abStr = new List<string>
        {
            "login/prefab",              //0
            "login/sprite",              //1
            "login/spine",              //2
            "dream/prefab",              //3
            "dream/sprite/common",       //4
            "dream/sprite/texanim",      //5
            "dream/spine",               //6
            "dreamandgame/sprite/bullet",//7
            "dreamandgame/sprite/hit",   //8
            "game/prefab",               //9
            "game/sprite/common",        //10
            "game/sprite/deng",          //11
            "dreamandgame/sprite/heromai",//12
            "game/commonspine",          //13
            "dreamandgame/prefab",       //14
            "dreamandgame/sprite/common",//15
            "dreamandgame/spine/common",       //16
            "unlesslogin/sprite/hero/fang",    //17
            "unlesslogin/sprite/hero/yuan",    //18
            "unlesslogin/sprite/hero/buou",    //19
            "unlesslogin/sprite/item",         //20
            "dreamandgame/sprite/weapon",      //21
            "dreamandgame/sprite/heroshow",    //22
            "dreamandgame/sprite/card",        //23
            "unlesslogin/tpl",                 //24
            "guide/data",                //25
            "common/prefab",               //26
            "common/sprite",               //27
            "common/font",                 //28
            "common/hotfix",               //29
            "robot/prefab",              //30
            "robot/sprite/common",       //31
            "robot/sprite/skill",      //32
            "robot/spine",               //33
            "sound",                     //34
            "draw/prefab",               //35
            "draw/spine",                //36
            "draw/sprite",               //37
            "robotandgame/prefab",       //38
            "robotandgame/spine",      //39
            "robotandgame/sprite",       //40
            "unlesslogin/prefab",       //41
            "unlesslogin/spine",        //42
            "unlesslogin/sprite/common",

        };

        /// <summary>
        /// Loads from a Resources folder path. The result is null when nothing of type T is found
        /// or when loading throws, so callers must check for null.
        /// </summary>
        public T LoadResource<T>(string _Path) where T : UnityEngine.Object
        {
            T t = null;
            try
            {
                t = Resources.Load<T>(_Path);
            }
            catch (System.Exception e)
            {
                // The exception is logged and not rethrown, so t stays null.
                Debug.LogError("加载错误:" + e.Message);
            }
            return t;
        }

        /// <summary>
        /// 音效
        /// </summary>
        /// <param name="_BundleName"></param>
        /// <param name="_AssetName"></param>
        /// <returns></returns>
        public AudioClip LoadSound(eABType _BundleName,string _AssetName)
        {
            // The bundle path comes from TranAbToStr. The as cast yields null if the asset is
            // missing or is not an AudioClip.
            return MonoSingleton<QNormalAssetMng>.Instance.LoadAsset(TranAbToStr(_BundleName), _AssetName, typeof(AudioClip)) as AudioClip;
        }

        /// <summary>
        /// 加载场景资源
        /// </summary>
        /// <param name="_Type"></param>
        public void LoadScenesRes(eSceneType _Type,System.Action _Finsh,int _Scale = 1)
        {
            // While preType is None nothing is unloaded. Otherwise the old scene's bundles are
            // released first; ClearScenesRes leaves out of its list the shared groups the target
            // still uses.
            if(preType != eSceneType.None)
            {
                ClearScenesRes(preType,_Type);
            }
            // Must be set here so the next call unloads this scene's bundles.
            preType = _Type;
            //加载当前场景AB包
            List<eABType> types = new List<eABType>();
            //加载公用包
            types.AddRange(GetCommon());            
            // Every scene except Login also gets the UnlessLogin group. Login gets only Common
            // plus its own group.
            if (_Type != eSceneType.Login)
            {
                types.AddRange(GetUnlessLogin());
            }
            switch (_Type)
            {
                case eSceneType.Login:
                    types.AddRange(GetLogin());
                    break;
                // Game takes both shared groups: RobotAndGame (3) + DreamAndGame (15) + Game (3),
                // on top of Common (5) and UnlessLogin (3), 29 bundles in all.
                case eSceneType.Game:
                    //加载对应梦境和游戏ab包
                    types.AddRange(GetRobotAndGame());
                    types.AddRange(GetDreamAndGame());
                    types.AddRange(GetGame());
                    break;
                case eSceneType.Dream:
                    //加载对应梦境和游戏ab包
                    types.AddRange(GetDreamAndGame());
                    types.AddRange(GetDream());
                    break;
                // Robot adds only two single bundles from the game side, not the whole
                // DreamAndGame and Game groups.
                case eSceneType.Robot:
                    types.AddRange(GetRobotAndGame());
                    types.AddRange(GetRobot());
                    //机战也用到的预制: 战斗飘字 HudInfo, 选侠客的 HeroItems
                    types.Add(eABType.DreamAndGamePrefab);
                    types.Add(eABType.GamePrefab);
                    break;
                // Any scene value without a case here loads just Common and UnlessLogin.
                case eSceneType.Draw:
                    types.AddRange(GetDraw());
                    break;
            }
            // This method starts the loading screen but never stops it.
            Singleton<LoadingMng>.Instance.StartLoading(true);
            List<string> abName = new List<string>();
            for (int i = 0; i < types.Count; i++)
            {
                abName.Add(TranAbToStr(types[i]));
            }
            MonoSingleton<QNormalAssetMng>.Instance.LoadAssetBundles(abName, _progress =>
            {
                // Progress is divided by _Scale before display. With the default of 1 it passes
                // unchanged; with 2, every reported value is shown at half.
                Singleton<LoadingMng>.Instance.UpdtaeProgress(_progress / _Scale, string.Empty);
            }, () =>
               {
                   // Called with no null check from the completion callback, so callers must pass
                   // an action.
                   _Finsh();
               });
        }

        /// <summary>
        /// 清除场景资源
        /// </summary>
        private void ClearScenesRes(eSceneType _NowType,eSceneType _TargetType)
        {
            // Loader state and the object pool are cleared before any bundle is unloaded.
            QLoad.Clear();
            ResourceManager.Instance.ClearPool();
            List<eABType> ab = new List<eABType>();
            // The unload list holds the leaving scene's own group, plus shared groups the target
            // scene does not load.
            switch (_NowType)
            {
                case eSceneType.Login:
                    ab.AddRange(GetLogin());
                    break;
                // Leaving Game drops RobotAndGame only when going to Dream, and DreamAndGame only
                // when going to Robot. Going to Draw keeps both.
                case eSceneType.Game:
                    ab.AddRange(GetGame());
                    if(_TargetType == eSceneType.Dream)
                    {
                        ab.AddRange(GetRobotAndGame());
                    }
                    else if(_TargetType == eSceneType.Robot)
                    {
                        ab.AddRange(GetDreamAndGame());
                    }
                    break;
                // Leaving Dream or Robot unloads only that scene's own group, so the shared groups
                // stay unless the target is Login.
                case eSceneType.Dream:
                    ab.AddRange(GetDream());
                    break;
                case eSceneType.Robot:
                    ab.AddRange(GetRobot());
                    break;
                // Leaving Draw also unloads the RobotAndGame group.
                case eSceneType.Draw:
                    ab.AddRange(GetDraw());
                    ab.AddRange(GetRobotAndGame());
                    break;
            }
            // Returning to Login also unloads UnlessLogin and both shared groups, leaving Common
            // as the only group this class never unloads. It also resets guide, dialog, pool and
            // template state.
            if (_TargetType == eSceneType.Login)
            {
                ab.AddRange(GetUnlessLogin());
                ab.AddRange(GetDreamAndGame());
                ab.AddRange(GetRobotAndGame());
                MonoSingleton<QGuideManager>.Instance.ClearUI();
                MonoSingleton<DialogMng>.Instance.ClearUI();
                MonoSingleton<QPoolSingleton>.Instance.End();
                MonoSingleton<TplTool>.Instance.ClearInfo();
            }
            // Bundles are unloaded first; then scene audio, spine data and UI objects are cleared,
            // with QApp's SelfGCCollect called in between.
            ClearAB(ab);
            MonoSingleton<QAudioSingleton>.Instance.ClearScene(_NowType);
            MonoSingleton<QSpineMng>.Instance.ClearScene();
            MonoSingleton<QApp>.Instance.SelfGCCollect();
            MonoSingleton<QUISingleton>.Instance.ClearAllGo();
        }

        /// <summary>
        /// 卸载AB包
        /// </summary>
        /// <param name="_Type"></param>
        private void ClearAB(List<eABType> _Type)
        {
            // Issues one Unload call per entry, by path, in list order.
            for (int i = 0; i < _Type.Count; i++)
            {
                MonoSingleton<QNormalAssetMng>.Instance.Unload(TranAbToStr(_Type[i]));
            }
        }

        /// <summary>
        /// 转换ab包数据为字符
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public string TranAbToStr(eABType _Type)
        {
            // Value 1 maps to abStr[0], "login/prefab", and value n maps to abStr[n-1]. A value of
            // 0, or one above the list length, makes the List indexer throw
            // ArgumentOutOfRangeException.
            int index = (int)_Type - 1;
            return abStr[index];
        }

        /// <summary>
        /// 梦境能获取的包
        /// </summary>
        /// <returns></returns>
        private List<eABType> GetDreamAndGame()

        {
            // Each Get* method builds a fresh list, so callers can append to it without changing
            // later results. This group also pulls in UnlessLoginTpl, Guide and two Game sprite
            // bundles.
            List<eABType> abtypes = new List<eABType>()
            {
                eABType.DreamAndGameSpriteCommon,
                eABType.DreamAndGameSpriteHeroFang,
                eABType.DreamAndGameSpriteHeroYuan,
                eABType.DreamAndGameSpriteItem,
                eABType.DreamAndGameSpriteWeapon,
                eABType.DreamAndGameSpriteHeroShow,
                eABType.DreamAndGameCard,
                eABType.UnlessLoginTpl,
                eABType.DreamAndGameEffectHit,
                eABType.DreamAndGameSpriteBullet,
                eABType.DreamAndGameSpineCommon,
                eABType.Guide,
                eABType.GameSpriteDeng,
                eABType.GameSpriteHeroMai,
                eABType.DreamAndGamePrefab,                
            };
            return abtypes;
        }

        /// <summary>
        /// 公用
        /// </summary>
        /// <returns></returns>
        private List<eABType> GetCommon()
        {
            // Loaded for every scene and never unloaded by ClearScenesRes.
            List<eABType> abtypes = new List<eABType>()
            {
                eABType.CommonFont,
                eABType.CommonSprite,
                eABType.Sound,
                eABType.CommonPrefab,
                eABType.CommonHotfix,
            };
            return abtypes;
        }

        /// <summary>
        /// 游戏
        /// </summary>
        /// <returns></returns>
        private List<eABType> GetGame()
        {
            // The Game scene's own group. GamePrefab is also added on its own for Robot.
            List<eABType> abtypes = new List<eABType>()
            {
                eABType.GameSprite,
                eABType.GameSpineCommon,
                eABType.GamePrefab,
            };
            return abtypes;
        }

        /// <summary>
        /// 梦境
        /// </summary>
        /// <returns></returns>
        private List<eABType> GetDream()
        {
            // Unloaded whenever Dream is left.
            List<eABType> abtypes = new List<eABType>()
            {
                eABType.DreamSprite,
                eABType.DreamSpriteAnim,
                eABType.DreamSpine,
                eABType.DreamPrefab,
            };
            return abtypes;
        }
        /// <summary>
        /// 抽卡
        /// </summary>
        /// <returns></returns>
        private List<eABType> GetDraw()
        {
            List<eABType> abtypes = new List<eABType>()
            {
                 eABType.DrawSpine,
                 eABType.DrawSprite,
                 eABType.DrawPrefab,
            };
            return abtypes;
        }

        /// <summary>
        /// 噩梦
        /// </summary>
        /// <returns></returns>
        private List<eABType> GetRobot()
        {
            List<eABType> abtypes = new List<eABType>()
            {
               eABType.RobotSprite,
               eABType.RobotSpriteSkill,
               eABType.RobotSpine,
               eABType.RobotPrefab,
            };
            return abtypes;
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <returns></returns>
        private List<eABType> GetLogin()
        {
            // Loaded only for Login and unloaded whenever Login is left.
            List<eABType> abtypes = new List<eABType>()
            {
                eABType.LoginSprite,
                eABType.LoginSpine,
                eABType.LoginPrefab,
            };
            return abtypes;
        }

        /// <summary>
        /// 常规
        /// </summary>
        /// <returns></returns>
        private List<eABType> GetUnlessLogin()
        {
            // Loaded for every scene except Login, and unloaded only when returning to Login.
            List<eABType> abtypes = new List<eABType>()
            {
                eABType.UnlessLoginSpriteCommon,
                eABType.UnlessLoginSpine,
                eABType.UnlessLoginPrefab,
            };
            return abtypes;
        }

        /// <summary>
        /// 噩梦和游戏
        /// </summary>
        /// <returns></returns>
        private List<eABType> GetRobotAndGame()
        {
            // Loaded for Game and Robot. Unloaded when Game goes to Dream, when Draw is left, and
            // when returning to Login.
            List<eABType> abtypes = new List<eABType>()
            {
              eABType.RobotAndGameSprite,
              eABType.RobotAndGameSpine,
              eABType.RobotAndGamePrefab,
            };
            return abtypes;
        }
    }
}
