// Stand-in for the LoopScrollRect plugin's demo pool SG.ResourceManager (this project's copy keys its pools by prefab):
// inactive instances kept per prefab, handed out again and taken back.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SG
{
    public enum PoolInflationType
    {
        INCREMENT,
        DOUBLE
    }

    public class ResourceManager
    {
        class Pool
        {
            public GameObject prefab;
            public PoolInflationType inflation;
            public int total;
            public readonly Stack<GameObject> available = new Stack<GameObject>();
        }

        static ResourceManager instance;
        public static ResourceManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ResourceManager();
                }
                return instance;
            }
        }

        readonly Dictionary<GameObject, Pool> pools = new Dictionary<GameObject, Pool>();
        readonly Dictionary<GameObject, Pool> owners = new Dictionary<GameObject, Pool>();
        GameObject root;

        /// <summary>Makes a pool of size inactive instances of prefab (nothing if it has one already); when it runs dry
        /// it grows by one (INCREMENT) or by its size (DOUBLE).</summary>
        public void InitPool(GameObject prefab, int size, PoolInflationType type)
        {
            if (prefab == null || pools.ContainsKey(prefab))
            {
                return;
            }
            Pool pool = new Pool { prefab = prefab, inflation = type };
            pools[prefab] = pool;
            Populate(pool, size);
        }

        /// <summary>An instance of prefab from its pool (a pool of autoCreate is made if there is none), active if autoActive.</summary>
        public GameObject GetObjectFromPool(GameObject prefab, bool autoActive, int autoCreate)
        {
            if (prefab == null)
            {
                return null;
            }
            if (!pools.ContainsKey(prefab) && autoCreate > 0)
            {
                InitPool(prefab, autoCreate, PoolInflationType.INCREMENT);
            }
            if (!pools.TryGetValue(prefab, out Pool pool))
            {
                return null;
            }
            GameObject go = null;
            while (go == null)
            {
                if (pool.available.Count == 0)
                {
                    Populate(pool, pool.inflation == PoolInflationType.DOUBLE ? Math.Max(pool.total, 1) : 1);
                }
                // an instance destroyed with its scene is dropped
                go = pool.available.Pop();
            }
            if (autoActive)
            {
                go.SetActive(true);
            }
            return go;
        }

        /// <summary>Takes an instance back into its pool, inactive; one whose pool is gone (ClearPool) is destroyed.</summary>
        public void ReturnObjectToPool(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            if (!owners.TryGetValue(go, out Pool pool))
            {
                Object.Destroy(go);
                return;
            }
            if (!pool.available.Contains(go))
            {
                Park(pool, go);
            }
        }

        /// <summary>Destroys the pooled instances and forgets every pool.</summary>
        public void ClearPool()
        {
            foreach (Pool pool in pools.Values)
            {
                foreach (GameObject go in pool.available)
                {
                    Object.Destroy(go);
                }
            }
            pools.Clear();
            owners.Clear();
        }

        void Populate(Pool pool, int count)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject go = Object.Instantiate(pool.prefab);
                go.name = pool.prefab.name;
                owners[go] = pool;
                Park(pool, go);
            }
            pool.total += count;
        }

        void Park(Pool pool, GameObject go)
        {
            if (root == null)
            {
                root = new GameObject("ResourceManager");
                Object.DontDestroyOnLoad(root);
            }
            go.SetActive(false);
            go.transform.SetParent(root.transform, false);
            pool.available.Push(go);
        }
    }
}
