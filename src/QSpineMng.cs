/*
 * Keeps a name-keyed cache of loaded Spine asset bundles and builds Spine animation controllers on
 * top of it. LoadAb opens a bundle from disk under the base URL from QNormalAssetMng, or reuses
 * the cached one. In both cases it raises the bundle's use count through
 * SpineLoadedAssetBundle.Enter. Unload lowers the count through Exit and drops the entry once Exit
 * reports the bundle released, while ClearScene unloads every entry at once. When
 * QPlatform.IsSimple() is true, bundle loading is skipped and assets come straight from QLoad. The
 * remaining methods instantiate people or plain Spine controllers under the UI parent and spawn
 * pooled bullets.
 */
using DG.Tweening;
using System.Collections.Generic;
using Spine.Unity;
using Spine;
using UnityEngine;
using UnityEngine.UI;
using System;
namespace JiangHu
{
    /// <summary>
    /// Spine动画管理
    /// </summary>
    public class QSpineMng : MonoSingleton<QSpineMng>
    {
        //加载的Spine AB资源对象
        private Dictionary<string, SpineLoadedAssetBundle> dicInfo = new Dictionary<string, SpineLoadedAssetBundle>();

        /// <summary>
        /// 清除当前场景资源
        /// </summary>
        public void ClearScene()
        {
            // Every cached bundle is unloaded regardless of its use count, so this bypasses the
            // Enter/Exit bookkeeping.
            foreach (KeyValuePair<string, SpineLoadedAssetBundle> iter in dicInfo)
            {
                dicInfo[iter.Key].Unload();
            }
            // The dictionary is emptied after the loop, not inside it, because removing entries
            // while enumerating a Dictionary throws.
            dicInfo.Clear();
        }
        /// <summary>
        /// 判断AssetBundleName中的资源是否已经加载
        /// </summary>
        /// <returns><c>true</c>, if AB was haved, <c>false</c> otherwise.</returns>
        /// <param name="assetBundleName">Asset bundle name.</param>
        public bool HaveAB(string assetBundleName)
        {
            // True only when the name has a non-null cached entry.
            return GetAB(assetBundleName) != null;
        }

        /// <summary>
        /// 获取加载却资源
        /// </summary>
        /// <returns>The AssetBundle.</returns>
        /// <param name="assetBundleName">AssetBu`ndle名称.</param>
        public SpineLoadedAssetBundle GetAB(string assetBundleName)
        {
            // Unknown names yield null rather than throwing.
            if (dicInfo.ContainsKey(assetBundleName))
            {
                return dicInfo[assetBundleName];
            }
            return null;
        }

        /// <summary>
        /// 卸载AssetBundleName中的资源
        /// </summary>
        /// <param name="assetBundleName">Asset bundle name.</param>
        public void Unload(string _Name)
        {
            // Unloading a name that is not cached does nothing.
            SpineLoadedAssetBundle loadedAssetBundle = GetAB(_Name);
            if (loadedAssetBundle != null)
            {
                // Exit lowers the use count and unloads the bundle itself once the count reaches
                // zero or less. Only then is the cache entry removed, so two LoadAb calls followed
                // by one Unload leave the bundle cached with count 1.
                bool remove = loadedAssetBundle.Exit();
                if (remove)
                {
                    dicInfo.Remove(_Name);
                }
            }
        }

        /// <summary>
        /// 加载AssetBundle组；
        /// </summary>
        /// <returns>The ABs.</returns>
        public void LoadAbs(List<string> abs, Action<float> _Progress, Action _Finsh)
        {
            // In simple mode nothing is loaded; progress jumps straight to 1 and the finish
            // callback runs at once.
            if (QPlatform.IsSimple())
            {
                _Progress(1.0f);
                _Finsh();
                return;
            }
            // Each load runs synchronously, so progress is the fraction completed: with 4 names
            // the callback receives 0.25, 0.5, 0.75 and 1.0. An empty list reports no progress and
            // only calls _Finsh.
            int index = 0;
            int max = abs.Count;
            while (abs != null && index < max)
            {
                var item = abs[index];
                // No callback is passed, so a bundle that fails to open is simply left out of the
                // cache.
                LoadAb(item, null);
                _Progress((index + 1.0f) / max);
                index++;
            }
            _Finsh();
        }

        /// <summary>
        /// 加载AssetBundle
        /// </summary>
        /// <param name="assetBundleName">Asset bundle name.</param>
        public void LoadAb(string assetBundleName, Action<SpineLoadedAssetBundle> _Del)
        {
            // The base URL and bundle name are joined by plain string concatenation, so the base
            // URL must already end with a path separator.
            var url = MonoSingleton<QNormalAssetMng>.Instance.GetBaseUrl();

            // Cache hit: the use count is raised and the cached bundle is handed back
            // synchronously.
            if (dicInfo.ContainsKey(assetBundleName))
            {
                var SpineLoaded = dicInfo[assetBundleName];
                SpineLoaded.Enter();
                if (_Del != null)
                {
                    _Del(SpineLoaded);
                }
                return;
            }
            // A null placeholder is reserved under the name before the file is opened. It is
            // replaced by the wrapper on success and removed on failure, so a normal return never
            // leaves a null entry behind.
            dicInfo.Add(assetBundleName, null);
            // AssetBundle.LoadFromFile is synchronous and returns null when the bundle cannot be
            // loaded.
            var ab = AssetBundle.LoadFromFile(url + assetBundleName);
            if (ab != null)
            {
                var SpineLoaded = new SpineLoadedAssetBundle(ab);
                dicInfo[assetBundleName] = SpineLoaded;
                // A freshly loaded bundle starts at use count 1, which one later Unload call
                // balances.
                SpineLoaded.Enter();
                if (_Del != null)
                {
                    _Del(SpineLoaded);
                }
            }
            else
            {
                // On failure the callback receives null, which callers such as LoadSpineByName
                // check for.
                dicInfo.Remove(assetBundleName);
                if (_Del != null)
                {
                    _Del(null);
                }
            }

        }

        /// <summary>
        /// 获取一个人物的动画对象控制信息(与React无关)
        /// </summary>
        /// <param name="_Tpl">Tpl.</param>
        /// <param name="_Del">Del.</param>
        public void GetPeopleAnimObjSys(TplHero _Tpl, bool _HaveAttcked, bool _NeedShader, bool _NeedBuff, Action<QSpinePeopleCtr> _Finsh)
        {
            // The created controller is only delivered through _Finsh, which fires from the
            // controller's Init completion callback.
            InsOneAnim(_Tpl, _HaveAttcked, _NeedShader, _NeedBuff, _Finsh);
        }

        /// <summary>
        ///  获取一个人物的动画对象控制信息
        ///  不走回调版本
        /// </summary>
        /// <returns>The people animation object.</returns>
        /// <param name="_Tpl">Tpl.</param>
        public QSpinePeopleCtr GetPeopleAnimObj(TplHero _Tpl, bool _HaveAttcked = false, bool _NeedShader = false, bool _NeedBuff = false)
        {
            // The controller is returned as soon as it is created; this path does not wait for
            // Init's completion callback.
            var anim = InsOneAnim(_Tpl, _HaveAttcked, _NeedShader, _NeedBuff);
            return anim;
        }

        /// <summary>
        /// 获取一个动画的控制对象
        /// </summary>
        /// <returns>The normal animation object.</returns>
        /// <param name="_Data">Data.</param>
        /// <param name="_Parent">Parent.</param>
        public QSpineNormalCtr GetNormalAnimObj(SkeletonDataAsset _Data, Transform _Parent,float _Scale=1.0f)
        {
            // A new GameObject is built on the UI layer and parented to QTool.GetUIParent() when
            // no parent is given.
            var go = new GameObject("spinePeople");
            var layerUI = LayerMask.NameToLayer("UI");
            go.layer = layerUI;
            if (_Parent == null)
            {
                go.transform.SetParent(QTool.GetUIParent());
            }
            else
            {
                go.transform.SetParent(_Parent);
            }
            // Scale is uniform, local position is reset to the parent's origin, and the object is
            // drawn after its siblings.
            go.transform.localScale =Vector3.one*_Scale;
            go.transform.localPosition = Vector3.zero;
            go.transform.SetAsLastSibling();
            var ctr = go.AddComponent<QSpineNormalCtr>();
            // Init is given an empty default animation and looping; it also hides the graphic, so
            // nothing shows until PlayAnim runs.
            ctr.Init(_Data, string.Empty, true);
            return ctr;
        }

        /// <summary>
        /// Loads the SkeletonDataAsset by bundle type and name and returns null when QLoad finds
        /// nothing; this overload always uses scale 1.
        /// </summary>
        public QSpineNormalCtr GetNormalAnimObj(eABType _AssetBundle,string _AssetName,Transform _Parent=null)
        {
            var asset = QLoad.LoadSDA(_AssetBundle, _AssetName);
            if (asset != null)
            {
                return GetNormalAnimObj(asset, _Parent);
            }
            return null;
        }


        /// <summary>
        /// 根据名称加载特定的SpineAsset
        /// </summary>
        /// <param name="_Type">Type.</param>
        /// <param name="_AssetBundleName">Asset bundle name.</param>
        /// <param name="_Name">Name.</param>
        /// <param name="_Del">Del.</param>
        public void LoadSpineByName(eSceneType _Type, string _AssetBundleName, string _Name, Action<SkeletonDataAsset> _Del)
        {
            // Simple mode loads the asset directly and calls back synchronously. Otherwise the
            // bundle is loaded or its use count raised, and the asset is read from it.
            if (QPlatform.IsSimple())
            {
                var asset = QLoad.LoadSDA(_AssetBundleName, _Name);
                _Del(asset);
            }
            else
            {
                LoadAb(_AssetBundleName, (ab) =>
                {
                    // A null bundle yields a null asset, so _Del is called exactly once on either
                    // path.
                    var value = ab != null ? ab.GetAsset<SkeletonDataAsset>(_Name) : null;
                    _Del(value);
                });
            }

        }

        /// <summary>
        /// 发射子弹
        /// </summary>
        /// <param name="_AnimCtr">Anim ctr.</param>
        /// <param name="_Info">Info.</param>
        /// <param name="_ComboCount">Combo count.</param>
        /// <param name="_ComboIndex">Combo index.</param>
        public void SpawnBullet(QSpinePeopleCtr _AnimCtr, ActorAttackInfo _Info, int _ComboCount, int _ComboIndex, Action<DealPowerResoultModel, int, int> _DelAttack)
        {
            // The bullet comes from the pool and is parented to the attacker with unit local scale
            // before BulletCtr.Init receives the attack data and combo position.
            GameObject bullet = MonoSingleton<QPoolSingleton>.Instance.SpawnGo(QPoolName.bulletCtr);

            bullet.transform.SetParent(_AnimCtr.transform);
            bullet.transform.localScale = Vector3.one;
            var bulletCtr = bullet.GetComponent<BulletCtr>();
            bulletCtr.Init(_AnimCtr, _Info, _ComboCount, _ComboIndex, _DelAttack);
        }

        #region 事件组

        //创建一个动画并返回
        private QSpinePeopleCtr InsOneAnim(TplHero _Hero, bool _HaveAttcked, bool _NeedShader, bool _NeedBuff, Action<QSpinePeopleCtr> _Finsh = null)
        {
            // The SpineAnim prefab is instantiated under the UI parent with worldPositionStays
            // false, so it keeps its prefab-local transform.
            GameObject prefabAnim = QLoad.LoadGo(eABType.DreamAndGamePrefab, "SpineAnim");
            GameObject animGO = GameObject.Instantiate(prefabAnim) as GameObject;
            animGO.transform.SetParent(QTool.GetUIParent(), false);

            var anim = animGO.GetComponent<QSpinePeopleCtr>();
            // The wrapper lets _Finsh be null and passes back the same controller this method
            // returns.
            anim.Init(_Hero, _NeedShader, _NeedBuff, () =>
            {
                if (_Finsh != null)
                {
                    _Finsh(anim);
                }
            });

            // The hit effect is applied after Init, using bullet info supplied by DreamMapMng.
            if (_HaveAttcked)
            {
                anim.SetAttackedEffect(MonoSingleton<DreamMapMng>.Instance.LoadBulletInfo());
            }


            return anim;
        }

        #endregion

    }
}
