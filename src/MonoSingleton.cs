/*
 * Lazy accessor for one component per type T. The first read finds one in the scene, or else
 * creates a GameObject named after T and adds the component.
 */
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 组件单例: 已有的实例, 否则场景中找到的, 否则新建以 T 命名的 GameObject
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                // Unity's null test also matches a destroyed component, so the next read after
                // destruction finds or creates a fresh one.
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null)
                    {
                        instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return instance;
            }
        }
    }
}
