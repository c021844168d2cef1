/*
 * Keeps named pools of prefab clones so objects are reused rather than destroyed. A pool is
 * registered by name. SpawnGo takes a free clone or makes a new one under this object, and
 * DisSpawnGo hides the object and stacks it for reuse. Every spawn takes a number from one shared
 * counter, recorded against the object. An auto-return coroutine returns the object only while
 * that number is still current. End stops timers, destroys free objects and forgets all pools.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 对象池: 按名字存放由预制体克隆的对象, 空闲的隐藏在本物体下
    /// </summary>
    public class QPoolSingleton : MonoSingleton<QPoolSingleton>
    {
        /// <summary>
        /// Per-name state: the prefab, the auto-return settings, the stack of hidden reusable
        /// objects, and the spawn number of each object currently out.
        /// </summary>
        class SpawnPool
        {
            public GameObject prefab;
            //生成后是否自动回收
            public bool autoDis;
            //自动回收的时间
            public float timer;
            public Stack<GameObject> free = new Stack<GameObject>();
            //每个生成物的生成次数,用于自动回收时判断是否还是同一次生成
            public Dictionary<GameObject, int> spawned = new Dictionary<GameObject, int>();
        }

        Dictionary<string, SpawnPool> dicPool = new Dictionary<string, SpawnPool>();
        /// <summary>
        /// Shared by all pools and not reset by End, so spawn numbers never repeat within one
        /// instance.
        /// </summary>
        int spawnCount;

        /// <summary>
        /// 初始化,从空的对象池开始
        /// </summary>
        public void Init()
        {
            End();
        }

        /// <summary>
        /// 结束,销毁所有等待中的对象并清空对象池
        /// </summary>
        public void End()
        {
            // Pending auto-returns are stopped before the pools are cleared.
            StopAllCoroutines();
            foreach (SpawnPool pool in dicPool.Values)
            {
                while (0 < pool.free.Count)
                {
                    GameObject go = pool.free.Pop();
                    // Only free objects are destroyed here. Objects still out stay in the scene,
                    // and returning one later destroys it because its pool no longer exists.
                    if (go != null) { Destroy(go); }
                }
            }
            dicPool.Clear();
        }

        public void AddSpawnPool(string _Name, GameObject _Prefab)
        {
            AddSpawnPool(_Name, _Prefab, false, 0f);
        }

        /// <summary>
        /// 添加对象池,已有同名对象池时只更新回收设置
        /// </summary>
        /// <param name="_AutoDis">生成后经过_Timer秒自动回收</param>
        public void AddSpawnPool(string _Name, GameObject _Prefab, bool _AutoDis, float _Timer)
        {
            SpawnPool pool;
            // Registering an existing name keeps the first prefab and its free objects; only
            // autoDis and timer are updated.
            if (!dicPool.TryGetValue(_Name, out pool))
            {
                pool = new SpawnPool();
                pool.prefab = _Prefab;
                dicPool.Add(_Name, pool);
            }
            pool.autoDis = _AutoDis;
            pool.timer = _Timer;
        }

        public bool HaveSpawnPool(string _Name)
        {
            return dicPool.ContainsKey(_Name);
        }

        /// <summary>
        /// 取出一个激活的对象
        /// </summary>
        public GameObject SpawnGo(string _Name)
        {
            SpawnPool pool;
            if (!dicPool.TryGetValue(_Name, out pool))
            {
                Debug.LogError("没有对象池: " + _Name);
                return null;
            }
            GameObject go = null;
            // Free entries destroyed elsewhere compare equal to null and are skipped, until a live
            // one is found or the stack is empty.
            while (go == null && 0 < pool.free.Count)
            {
                go = pool.free.Pop();
            }
            if (go == null)
            {
                go = Instantiate(pool.prefab, transform);
            }
            go.SetActive(true);
            spawnCount++;
            // Example: object A is spawned as number 5 with a 2-second auto-return, returned by
            // hand, then spawned again as number 8. When the old timer wakes it sees 8, not 5, and
            // leaves A alone.
            pool.spawned[go] = spawnCount;
            if (pool.autoDis)
            {
                StartCoroutine(IeAutoDis(_Name, go, spawnCount, pool.timer));
            }
            return go;
        }

        /// <summary>
        /// 回收对象
        /// </summary>
        /// <param name="_BackPool">是否放回对象池物体下</param>
        public void DisSpawnGo(string _Name, GameObject _Go, bool _BackPool = true)
        {
            if (_Go == null) { return; }
            SpawnPool pool;
            if (!dicPool.TryGetValue(_Name, out pool))
            {
                //对象池已清除
                Destroy(_Go);
                return;
            }
            // An object not recorded as out in this pool, such as one already returned, is
            // ignored. This keeps a double return from stacking it twice.
            if (!pool.spawned.Remove(_Go)) { return; }
            _Go.SetActive(false);
            // With _BackPool false, the object stays hidden under its current parent. Auto-returns
            // take this path.
            if (_BackPool)
            {
                _Go.transform.SetParent(transform, false);
            }
            pool.free.Push(_Go);
        }

        IEnumerator IeAutoDis(string _Name, GameObject _Go, int _Count, float _Timer)
        {
            yield return new WaitForSeconds(_Timer);
            SpawnPool pool;
            int count;
            // The object is returned only if its pool still exists, it is still out, and it
            // carries the spawn number this timer was started with.
            if (dicPool.TryGetValue(_Name, out pool) && pool.spawned.TryGetValue(_Go, out count) && count == _Count)
            {
                DisSpawnGo(_Name, _Go, false);
            }
        }
    }
}
