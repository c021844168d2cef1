namespace JiangHu
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;

    public static class MsgHepler
    {
        public static string TranBytesToStr(byte[] _Array)
        {
            return Encoding.UTF8.GetString(_Array, 0, _Array.Length);
        }

        public static JObject TranStrToJO(string _Str)
        {
            // The cast throws when the text parses to a JSON array or primitive rather than an
            // object.
            return (JObject)JsonConvert.DeserializeObject(_Str);
        }

        public static byte[] TranStrToBytes(string _Str)
        {
            byte[] body = Encoding.UTF8.GetBytes(_Str);
            // Frames the body with a two-byte length prefix in the machine's byte order; bodies
            // over 65535 bytes wrap in the cast, e.g. 65536 becomes 0.
            ushort length = (ushort)body.Length;
            byte[] head = BitConverter.GetBytes(length);
            List<byte> result = new List<byte>();
            result.AddRange(head);
            result.AddRange(body);
            return result.ToArray();
        }
    }

    public class QHttpMng : MonoSingleton<QHttpMng>
    {
        private string strPath = string.Empty;

        public void Init()
        {
            TextAsset asset = QLoad.LoadTex(eABType.CommonFont, "dress");
            if (asset != null)
            {
                strPath = asset.text;
            }
        }

        public void RequreInfo(string _Path, Action<string> _CallBack)
        {
            QHttpHelp help = gameObject.AddComponent<QHttpHelp>();
            help.Init(strPath + _Path, _CallBack);
        }
    }

    public class QHttpHelp : MonoBehaviour
    {
        private System.Collections.IEnumerator IeAnim(string _Path, Action<string> _Del)
        {
            WWW www = new WWW(_Path);
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                _Del.Invoke(www.text);
            }
            else
            {
                Debug.Log(_Path + "错误: " + www.error);
                _Del.Invoke(string.Empty);
            }
            // Destroys only this component, so each request leaves the manager's GameObject as it
            // was.
            Destroy(this);
        }

        public void Init(string _Path, Action<string> _Del)
        {
            StartCoroutine(IeAnim(_Path, _Del));
        }
    }

    public static class QHttpName
    {
        public static string GetServerList = "getServerList";
        public static string GetAnnouncement = "getAnnouncement";
    }
}
