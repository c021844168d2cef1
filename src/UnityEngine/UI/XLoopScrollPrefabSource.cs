/*
 * Holds a prefab and a pool size, and passes pool setup and object requests to SG.ResourceManager.
 * InitPool creates a pool for the prefab that grows by doubling, and GetObject takes an instance
 * from that pool.
 */
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public class XLoopScrollPrefabSource
    {
        public GameObject prefabGameobj;
        public int poolSize = 5;

        public XLoopScrollPrefabSource()
        {
        }

        public XLoopScrollPrefabSource(GameObject prefabGmobj, int poolSize = 5)
        {
            // A null prefab leaves the field unset, but the pool size is still stored.
            if (prefabGmobj != null)
            {
                this.prefabGameobj = prefabGmobj;
            }
            this.poolSize = poolSize;
        }

        public virtual void InitPool()
        {
            // Without a prefab, no pool is set up.
            if (prefabGameobj != null)
            {
                SG.ResourceManager.Instance.InitPool(prefabGameobj, poolSize, SG.PoolInflationType.DOUBLE);
            }
        }

        public virtual GameObject GetObject()
        {
            return SG.ResourceManager.Instance.GetObjectFromPool(prefabGameobj, true, 1);
        }
    }
}
