/*
 * Provides file and JSON helpers, a save registry, a named event hub and persisted game settings.
 * QIOHelper wraps System.IO and Newtonsoft.Json: SetFileData serializes an object to folder plus
 * "/" plus file name, and GetFileData reads it back, returning null when the file is absent.
 * QSaveSingleton finds every loaded type implementing IQDataCache, creates one instance of each,
 * and forwards Loading and Save calls to them. QEventSingleton keeps named multicast delegates in
 * two separate tables, one for parameterless handlers and one for handlers taking an object.
 * QGameSetupSingleton loads a CustomInfos record through QIOHelper in Init, which must run before
 * SetPlayer, GetAudioPower and the setters that write to that record, and it writes the whole
 * record back after each change.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using Newtonsoft.Json;
using System.Linq;
using System;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// IO操作
    /// </summary>
    public static class QIOHelper
    {
        /// <summary>
        /// 文件是否存在
        /// </summary>
        /// <param name="_FileName"></param>
        /// <returns></returns>
        public static bool IsFileExists(string _FileName)
        {
            // File.Exists returns false rather than throwing for a directory path, a null path or
            // an invalid path.
            return File.Exists(_FileName);
        }
        /// <summary>
        /// 文件夹是否存在
        /// </summary>
        /// <param name="_FileName"></param>
        /// <returns></returns>
        public static bool IsDirectoryExists(string _FileName)
        {
            return Directory.Exists(_FileName);
        }
        /// <summary>
        /// 创建文件
        /// </summary>
        /// <param name="_FileName"></param>
        public static void CreateFile(string _FileName, string _Content)
        {
            // 创建文件
            StreamWriter pSW = File.CreateText(_FileName);
            // 写入内容
            pSW.Write(_Content);
            // 关闭
            pSW.Close();
        }
        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="_FileName"></param>
        public static void CreateDirectory(string _FileName)
        {
            // The early return skips existing folders; Directory.CreateDirectory also builds any
            // missing parent folders, so a nested path like "a/b/c" is created in one call.
            if (IsDirectoryExists(_FileName))
            {
                return;
            }
            Directory.CreateDirectory(_FileName);

        }
        /// <summary>
        /// 删除文件夹内所有文件
        /// </summary>
        /// <param name="_FileName"></param>
        public static void DeleDire(string _FileName)
        {
            // Empties the folder but keeps the folder itself, and a missing folder is ignored;
            // subfolders are removed recursively through Delete(true), while files are deleted one
            // at a time.
            if (IsDirectoryExists(_FileName))
            {
                DirectoryInfo pDI = new DirectoryInfo(_FileName);
                FileSystemInfo[] Systems = pDI.GetFileSystemInfos();
                foreach (var item in Systems)
                {
                    if (item is DirectoryInfo)
                    {
                        DirectoryInfo _DI = new DirectoryInfo(item.FullName);
                        _DI.Delete(true);
                    }
                    else
                    {
                        File.Delete(item.FullName);
                    }
                }
            }

        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="_FileName"></param>
        public static void DeleFile(string _FileName)
        {
            if (File.Exists(_FileName))
            {
                File.Delete(_FileName);
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="_Dire"></param>
        /// <param name="_File"></param>
        public static void DeleFile(string _Dire, string _File)
        {
            // The parts are joined with no separator, so _Dire must end with one: "Save/" +
            // "a.txt" gives "Save/a.txt", while "Save" + "a.txt" gives "Savea.txt".
            string path = _Dire + _File;
            DeleFile(path);
        }

        /// <summary>
        /// 存储对象文件
        /// </summary>
        /// <param name="_FileDic">文件路径</param>
        /// <param name="_FileName">文件名</param>
        /// <param name="pObject">对象</param>
        /// <returns></returns>
        public static string SetFileData(string _FileDic, string _FileName, object pObject)
        {
            // The old file is deleted first and the folder is created if it is missing, so the
            // write below never fails because the directory is absent.
            string _FilePath = _FileDic + "/" + _FileName;
            if (IsFileExists(_FilePath))
                File.Delete(_FilePath);
            if (!IsDirectoryExists(_FileDic))
                CreateDirectory(_FileDic);
            // A null object serializes to an empty string, so the file is still created, but it is
            // empty.
            string _JSONs = SerializeObject(pObject);
            StreamWriter pSW = File.CreateText(_FilePath);
            pSW.Write(_JSONs);
            pSW.Close();
            // The combined path is returned so callers can reuse or log it.
            return _FilePath;
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="dicName">文件路径</param> 
        /// <param name="_Name">文件名</param>
        /// <returns></returns>
        public static T GetFileData<T>(string dicName, string _Name) where T : class
        {
            //映射表地址+文件名 带后缀
            string fileName = dicName + "/" + _Name;
            return GetFileData<T>(fileName);
        }
        public static T GetFileData<T>(string dicName) where T : class
        {
            // Stays null when the file is missing, which is why QGameSetupSingleton.Init tests for
            // null and builds a default record.
            T _Data = null;
            //dicName=映射表地址+文件名 带后缀
            if (IsFileExists(dicName))
            {
                string content = File.ReadAllText(dicName);
                _Data = DeserializeObject<T>(content);
            }
            return _Data;
        }
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="pObject"></param>
        /// <returns></returns>
        public static string SerializeObject(object pObject)
        {
            string _JSONs = string.Empty;
            if (pObject != null)
            {
                _JSONs = JsonConvert.SerializeObject(pObject);
            }
            return _JSONs;
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="pString"></param>
        /// <returns></returns>
        public static T DeserializeObject<T>(string pString) where T : class
        {
            // Malformed text makes JsonConvert throw; nothing is caught here, so the exception
            // reaches the caller.
            T pObject = JsonConvert.DeserializeObject<T>(pString);
            return pObject;
        }
        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="_OldPath"></param>
        /// <param name="_NewPath"></param>
        public static void CopyData(string _OldPath, string _NewPath)
        {
            // Reads the whole source into memory, then WriteData creates the destination folder if
            // needed and replaces any existing target.
            byte[] file = File.ReadAllBytes(_OldPath);
            WriteData(_NewPath, file);
        }
        /// <summary>
        /// 写入
        /// </summary>
        /// <param name="_Path"></param>
        /// <param name="_Info"></param>
        public static void WriteData(string _Path, byte[] _Info)
        {
            if (!File.Exists(_Path))
            {
                // For a new target, a plain file that occupies the parent folder's path is deleted
                // so the folder can be created in its place.
                string _Dic = Path.GetDirectoryName(_Path);
                if (File.Exists(_Dic))
                    File.Delete(_Dic);
                if (!IsDirectoryExists(_Dic))
                    CreateDirectory(_Dic);
            }
            else
            {
                // An existing target is removed before the bytes are written.
                File.Delete(_Path);
            }
            File.WriteAllBytes(_Path, _Info);
        }
    }
    /// <summary>
    /// 游戏存储
    /// </summary>
    public class QSaveSingleton : Singleton<QSaveSingleton>
    {

        /// <summary>
        /// 每个实体类的数据
        /// </summary>
        private Dictionary<Type, IQDataCache> _dicAllData;

        /// <summary>
        /// 多少个
        /// </summary>
        private int _lenth;

        /// <summary>
        /// Reflection scans every loaded assembly, and each matching type needs a public
        /// parameterless constructor or Activator.CreateInstance throws. The keys are the
        /// instances' runtime types, one per found type, so Add never meets a duplicate.
        /// </summary>
        private QSaveSingleton()
        {
            _dicAllData = new Dictionary<Type, IQDataCache>();
            //反射获得所有实体类
            Type[] _Types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes().Where(t => t.GetInterfaces().Contains(typeof(IQDataCache)))).ToArray();
            _lenth = _Types.Length;
            for (int i = 0; i < _lenth; i++)
            {
                //实例化每个类
                IQDataCache _Obj = (IQDataCache)Activator.CreateInstance(_Types[i]);
                _dicAllData.Add(_Obj.GetType(), _Obj);
            }
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadingData()
        {
            // Delegates to LoadLocalData, which calls Loading on every registered cache in the
            // dictionary's enumeration order.
            LoadLocalData();
        }
        /// <summary>
        /// 保存所有数据
        /// </summary>
        public void SaveData()
        {
            // Saves each cache in turn; an exception from one Save ends the loop, so the caches
            // after it are not saved.
            foreach (var item in _dicAllData)
            {
                item.Value.Save();
            }
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="_Type"></param>
        public void SaveData(Type _Type)
        {
            // _Type must be the exact concrete type that was registered; a base type or the
            // interface itself is not a key, so it only logs an error.
            if (_dicAllData.ContainsKey(_Type))
            {
                _dicAllData[_Type].Save();
            }
            else
            {
                Debug.LogError("没有该类型");
            }

        }
        /// <summary>
        /// 加载本地数据
        /// </summary>
        private void LoadLocalData()
        {
            foreach (var item in _dicAllData)
            {
                item.Value.Loading();
            }
        }
    }
    /// <summary>
    /// Holds static name strings; several values differ from their field names (goldUpdate holds
    /// "dreamGoldUpdate"), and any matching by string compares the value, not the field name.
    /// </summary>
    public class QEventName
    {
        /// <summary>
        /// 指引开始
        /// </summary>
        public static string GuideStart = "guideStart";
        public static string GuideEnd = "guideEnd";
        public static string HeroMaiOpen = "heroMaiOpen";
        public static string goldUpdate = "dreamGoldUpdate";
        public static string foodUpdate = "dreamFoodUpdate";
        public static string atkdefapUpdate = "atkdefapUpdate";
        public static string cardUpgradeStar = "cardUpgradeStar";
        public static string diammonUpdate = "diammonUpdate";
        public static string reelUpdate = "reelUpdate";
        public static string robotStartRotate = "robotStartRotate";
        public static string NpcChangeStart = "NpcChangeStart";
    }
    /// <summary>
    /// 消息
    /// </summary>
    public class QEventSingleton : MonoSingleton<QEventSingleton>
    {
        /// <summary>
        /// 保存无参
        /// </summary>
        private Dictionary<string, Action> dicNoParEvent = new Dictionary<string, Action>();

        /// <summary>
        /// 保存object
        /// </summary>
        private Dictionary<string, Action<object>> dicObjEvent = new Dictionary<string, Action<object>>();


        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="_EventName"></param>
        /// <param name="_Action"></param>
        public void AddEvent(string _EventName, Action _Action)
        {
            if (dicNoParEvent.ContainsKey(_EventName))
            {

                // Delegates combine, so adding the same handler twice makes it run twice on each
                // RunEvent call.
                dicNoParEvent[_EventName] = dicNoParEvent[_EventName] + _Action;
            }
            else
            {
                dicNoParEvent.Add(_EventName, _Action);
            }
        }
        /// <summary>
        /// 移除消息
        /// </summary>
        /// <param name="_EventName"></param>
        /// <param name="_Action"></param>
        public void RemoveEvent(string _EventName, Action _Action)
        {
            // Delegate subtraction removes the last matching occurrence; once the final handler is
            // gone, the key stays with a null value, which RunEvent and GetEvent both check for.
            if (dicNoParEvent.ContainsKey(_EventName))
                dicNoParEvent[_EventName] = dicNoParEvent[_EventName] - _Action;
            else
                Debug.LogError("没有注册过事件：" + _EventName + ",不能移除");
        }
        /// <summary>
        /// 移除一个Event所有的方法
        /// </summary>
        /// <param name="_EventName"></param>
        public void RemoveTheEventAllAction(string _EventName)
        {
            // Keeps the key but clears its delegate, so later RunEvent calls for this name do
            // nothing and log no warning.
            if (dicNoParEvent.ContainsKey(_EventName))
                dicNoParEvent[_EventName] = null;
            else
                Debug.LogError("没有注册过事件：" + _EventName + ",不能移除");
        }
        /// <summary>
        /// 运行消息
        /// </summary>
        /// <param name="_EventName"></param>
        public void RunEvent(string _EventName)
        {
            // An unknown name logs a warning, while a known name with no handlers left is skipped
            // silently; handlers run synchronously in the order they were added.
            if (dicNoParEvent.ContainsKey(_EventName))
            {
                if (dicNoParEvent[_EventName] != null)
                    dicNoParEvent[_EventName]();
            }
            else
            {
                Debug.LogWarning("没有注册过事件：" + _EventName + ",不能运行");
            }
        }

        /// <summary>
        /// 获得消息对象
        /// </summary>
        /// <param name="_EventName"></param>
        /// <returns></returns>
        public Action GetEvent(string _EventName)
        {
            // Returns null and logs an error both when the name is unknown and when every handler
            // has been removed.
            if (dicNoParEvent.ContainsKey(_EventName) && dicNoParEvent[_EventName] != null)
            {
                return dicNoParEvent[_EventName];
            }
            Debug.LogError("没有注册过事件：" + _EventName + ",不能运行");
            return null;
        }


        /// <summary>
        /// 添加Obj消息
        /// </summary>
        /// <param name="_EventName"></param>
        /// <param name="_Action"></param>
        public void AddEvent(string _EventName, Action<object> _Action)
        {
            // This table is separate from the parameterless one, so one name can have both kinds
            // of handler, and RunEvent(name) without a value never reaches these.
            if (dicObjEvent.ContainsKey(_EventName))
            {
                dicObjEvent[_EventName] = dicObjEvent[_EventName] + _Action;
            }
            else
            {
                dicObjEvent.Add(_EventName, _Action);
            }
        }
        /// <summary>
        /// 移除Obj消息
        /// </summary>
        /// <param name="_EventName"></param>
        /// <param name="_Action"></param>
        public void RemoveEvent(string _EventName, Action<object> _Action)
        {
            // Unlike the parameterless overload, an unknown name is ignored here without logging.
            if (dicObjEvent.ContainsKey(_EventName))
                dicObjEvent[_EventName] = dicObjEvent[_EventName] - _Action;
        }
        /// <summary>
        /// 运行Obj消息
        /// </summary>
        /// <param name="_EventName"></param>
        public void RunEvent(string _EventName, object _Value)
        {
            // Unknown names are ignored silently; _Value is passed unchanged to every handler, and
            // each handler must cast it itself.
            if (dicObjEvent.ContainsKey(_EventName))
            {
                if (dicObjEvent[_EventName] != null)
                    dicObjEvent[_EventName](_Value);
            }
        }
    }
    /// <summary>
    /// 游戏设置单例
    /// </summary>
    public class QGameSetupSingleton : Singleton<QGameSetupSingleton>
    {
        /// <summary>
        /// Record shared by all accounts on this device; it stays null until Init runs.
        /// </summary>
        private CustomInfos infos;
        /// <summary>
        /// 主角info
        /// </summary>
        public CustomInfo info;
        /// <summary>
        /// 本地存储key
        /// </summary>
        public string keyName = "customInfo.txt";


        private QGameSetupSingleton()
        {

        }

        public void Init()
        {
            // info is reset so that no previously chosen account survives a re-init; SetPlayer
            // must pick one again.
            info = null;
            // Reads customInfo.txt from the folder QTool.GetPersistentPath returns; when the file
            // is missing, a new CustomInfos with its default field values is used instead.
            infos = QIOHelper.GetFileData<CustomInfos>(QTool.GetPersistentPath(), keyName);

            if (infos == null)
                infos = new CustomInfos();

        }
        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="_Play"></param>
        public void SetPlayer(JsonPlayerModel _Play)
        {
            // Accounts are keyed by the player's Id; a new Id gets a blank CustomInfo added to the
            // map, which reaches disk only at the next SaveInfo.
            if (infos.allUserInfo.ContainsKey(_Play.Id))
            {
                info = infos.allUserInfo[_Play.Id];
            }
            else
            {
                info = new CustomInfo();
                infos.AddInfo(_Play.Id, info);
            }

        }
        /// <summary>
        /// 音量
        /// </summary>
        /// <param name="_Value"></param>
        public void ChangeAudioPower(float _Value)
        {
        }
        /// <summary>
        /// 获得音量
        /// </summary>
        /// <returns></returns>
        public float GetAudioPower()
        {
            // Throws a NullReferenceException if Init has not run, since infos is still null.
            return infos.audioPower;
        }
        /// <summary>
        /// 音乐
        /// </summary>
        /// <param name="_Open"></param>
        /// <param name="_Music"></param>
        public void ChangeAudioSetting(bool _Open, bool _Music)
        {
            // _Music picks the flag to change: ChangeAudioSetting(false, true) turns music off,
            // ChangeAudioSetting(false, false) turns effects off, and either call saves at once.
            if (_Music)
            { infos.music = _Open; }
            else
            { infos.effect = _Open; }
            SaveInfo();
        }
        /// <summary>
        /// 获得游戏设置
        /// </summary>
        /// <param name="_Music"></param>
        public bool GetAudioSetting(bool _Music)
        {
            // Before Init, both settings read as false instead of throwing.
            if (infos != null)
            {
                if (_Music)
                {
                    return infos.music;
                }
                else
                {
                    return infos.effect;
                }
            }
            return false;
        }
        /// <summary>
        /// 存储
        /// </summary>
        public void SaveInfo()
        {
            // Rewrites customInfo.txt with the whole record, every account's entry included.
            QIOHelper.SetFileData(QTool.GetPersistentPath(), keyName, infos);
        }
        /// <summary>
        /// 设置之前登录过的角色名字
        /// </summary>
        /// <param name="_PreName"></param>
        public void SetPreUserName(string _PreName, string _PrePwd, int _ServerId)
        {
            // prePwd is marked JsonIgnore, so it is held only in memory; after a restart Init
            // loads it as null, while the user name and server id persist.
            infos.preUserName = _PreName;
            infos.prePwd = _PrePwd;
            infos.preServerId = _ServerId;
            SaveInfo();
        }
        /// <summary>
        /// 获得之前登录过的角色信息
        /// </summary>
        /// <returns></returns>
        public string[] GetPreUserInfo()
        {
            // Index 0 holds the name and index 1 the password; the server id is not included.
            return new string[2] { infos.preUserName, infos.prePwd };
        }
        /// <summary>
        /// 设置上一次登录过的大营索引
        /// </summary>
        public void SetArmyIndex(int _Index)
        {
            // Has no effect until SetPlayer has chosen an account.
            if (info != null)
            {
                info.preArnyIndex = _Index;
                SaveInfo();
            }
        }
        /// <summary>
        /// 获得上一次登录过的大营索引
        /// </summary>
        public int GetPreArmyIndex()
        {
            if (info != null)
            {
                return info.preArnyIndex;
            }
            // Returns 0 when no account has been chosen.
            return 0;
        }

    }
    /// <summary>
    /// 游戏设置信息
    /// </summary>
    public class CustomInfos
    {
        /// <summary>
        /// 所有账号信息
        /// </summary>
        public Dictionary<string, CustomInfo> allUserInfo;

        /// <summary>
        /// 是否播放音乐
        /// </summary>
        public bool music = true;
        /// <summary>
        /// 是否播放音效
        /// </summary>
        public bool effect = true;
        /// <summary>
        /// 音量
        /// </summary>
        public float audioPower = 0.5f;

        /// <summary>
        /// 储存用户名
        /// </summary>
        public string preUserName;
        /// <summary>
        /// 储存密码
        /// </summary>
        [JsonIgnore]
        public string prePwd;
        /// <summary>
        /// 储存服务器id
        /// </summary>
        public int preServerId;

        /// <summary>
        /// Newtonsoft.Json uses this public default constructor, so fields missing from the file
        /// keep their defaults: music and effect true, audioPower 0.5 and an empty account map.
        /// </summary>
        public CustomInfos()
        {
            allUserInfo = new Dictionary<string, CustomInfo>();
        }
        public void AddInfo(string _Id, CustomInfo _Info)
        {
            // Dictionary.Add throws on a duplicate Id; SetPlayer calls this only after ContainsKey
            // has returned false.
            allUserInfo.Add(_Id, _Info);
        }
    }
    /// <summary>
    /// 每个账号信息
    /// </summary>
    public class CustomInfo
    {
        /// <summary>
        /// 上一次登录过的大营索引
        /// </summary>
        public int preArnyIndex;
        /// <summary>
        /// preArnyIndex starts at 0, the same value GetPreArmyIndex returns when no account is set.
        /// </summary>
        public CustomInfo()
        {

        }
    }
}
