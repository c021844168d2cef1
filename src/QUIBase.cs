/*
 * Base for UI scripts that look up descendants by name under their own transform and wire buttons
 * and event triggers. Every lookup goes through GetGo, which uses QTool.FindChildRecursive and
 * returns null when no child matches. The typed getters and button initialisers build on it, so a
 * missing name gives null instead of an exception.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace JiangHu
{
    /// <summary>
    /// UI父类
    /// </summary>
    public class QUIBase : MonoBehaviour
    {
        /// <summary>
        /// 这种按钮有音效
        /// </summary>
        /// <param name="_Str"></param>
        /// <param name="_Action"></param>
        /// <returns></returns>
        public Button InitBtnHaveSound(string _Str, UnityAction _Action)
        {
            // When the named child or its Button is missing, no handler is attached and null is
            // returned, so callers must check the result.
            Button btn = GetGo<Button>(_Str);
            if (btn != null)
            {
                btn.AddEventOnBtnHaveSound(_Action);
            }
            return btn;
        }

        /// <summary>
        /// 这种按钮没有音效，需要自己加声音
        /// </summary>
        /// <param name="_Str"></param>
        /// <param name="_Action"></param>
        /// <returns></returns>
        public Button InitBtnNoSound(string _Str, UnityAction _Action)
        {
            Button btn = GetGo<Button>(_Str);
            if (btn != null)
            {
                btn.AddEventOnBtnNoSound(_Action);
            }
            return btn;
        }

        /// <summary>
        /// 这种按钮有音效
        /// </summary>
        /// <param name="_Str"></param>
        /// <param name="_Action"></param>
        /// <returns></returns>
        public QButton InitQBtnHaveSound(string _Str, UnityAction _Action)
        {
            QButton btn = GetGo<QButton>(_Str);
            if(btn != null)
            {
                btn.AddEventOnBtnHaveSound(_Action);
            }
            return btn;
        }

        /// <summary>
        /// 这种按钮没有音效，需要自己加声音
        /// </summary>
        /// <param name="_Str"></param>
        /// <param name="_Action"></param>
        /// <returns></returns>
        public QButton InitQBtnNoSound(string _Str, UnityAction _Action)
        {
            QButton btn = GetGo<QButton>(_Str);
            if (btn != null)
            {
                btn.AddEventOnBtnNoSound(_Action);
            }
            return btn;
        }

        /// <summary>
        /// 添加触发事件
        /// </summary>
        /// <param name="_Trigger"></param>
        /// <param name="_Type"></param>
        /// <param name="_Click"></param>
        public void AddEventOnTrigger(EventTrigger _Trigger, EventTriggerType _Type, UnityAction<BaseEventData> _Click)
        {
			// The wrapper calls _Click when the trigger fires. Each call adds a new Entry, so
			// calling twice for the same type runs _Click twice.
			UnityAction<BaseEventData> call = new UnityAction<BaseEventData>(param => _Click(param));
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = _Type;
            entry.callback.AddListener(call);
            _Trigger.triggers.Add(entry);
        }

        public Text GetTex(string _Str)
        {
            return GetGo<Text>(_Str);
        }

        public Image GetImg(string _Str)
        {
            return GetGo<Image>(_Str);
        }

        public InputField GetInput(string _Str)
        {
            return GetGo<InputField>(_Str);
        }

        public GameObject GetGo(string _Name)
        {
            // Matches by object name under this transform, so the first child with that name is
            // what FindChildRecursive returns.
            Transform tra = QTool.FindChildRecursive(_Name, this.transform);
            if (tra == null) { return null; }
            return tra.gameObject;
        }

        public Transform GetTra(string _Name)
        {
            return QTool.FindChildRecursive(_Name, this.transform);
        }

        public T GetGo<T>(string _Name) where T : MonoBehaviour
        {
            GameObject go = GetGo(_Name);
            // GetComponent yields null when the object lacks T, so both a missing child and a
            // missing component give null.
            if (go != null) { return go.GetComponent<T>(); }
            return null;
        }

    }
}
