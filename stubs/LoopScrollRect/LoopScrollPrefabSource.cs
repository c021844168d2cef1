// Stand-in for the LoopScrollRect plugin's UnityEngine.UI.LoopScrollPrefabSource (this project's modified copy): the cell
// prefab, named by asset-bundle type and asset name, whose instances come from and go back to SG.ResourceManager's pool.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.UI
{
    [Serializable]
    public class LoopScrollPrefabSource
    {
        public GameObject prefabGameobj;
        public int poolSize = 5;

        static readonly Dictionary<Type, MethodInfo> loaders = new Dictionary<Type, MethodInfo>();

        /// <summary>The cells are the prefab prefabName from the bundle abType, pooled poolSize at a time.</summary>
        public void SetInfo(Enum abType, string prefabName, int poolSize)
        {
            prefabGameobj = LoadGo(abType, prefabName);
            this.poolSize = poolSize;
        }

        public virtual GameObject GetObject()
        {
            return SG.ResourceManager.Instance.GetObjectFromPool(prefabGameobj, true, poolSize);
        }

        public virtual void ReturnObject(Transform go)
        {
            go.SendMessage("ScrollCellReturn");
            SG.ResourceManager.Instance.ReturnObjectToPool(go.gameObject);
        }

        // The project's copy loads the prefab with the game's own loader, LoadGo(<bundle type>, name). This stand-in
        // cannot name the game, so it calls the public static LoadGo(that enum, string) declared beside the enum.
        static GameObject LoadGo(Enum abType, string prefabName)
        {
            Type enumType = abType.GetType();
            if (!loaders.TryGetValue(enumType, out MethodInfo loader))
            {
                foreach (Type t in enumType.Assembly.GetTypes())
                {
                    MethodInfo m = t.GetMethod("LoadGo", BindingFlags.Public | BindingFlags.Static, null, new[] { enumType, typeof(string) }, null);
                    if (m != null && m.ReturnType == typeof(GameObject))
                    {
                        loader = m;
                        break;
                    }
                }
                loaders[enumType] = loader;
            }
            if (loader == null)
            {
                Debug.LogError("[LoopScrollPrefabSource] no LoadGo(" + enumType.Name + ", string) to load " + prefabName);
                return null;
            }
            return loader.Invoke(null, new object[] { abType, prefabName }) as GameObject;
        }
    }
}
