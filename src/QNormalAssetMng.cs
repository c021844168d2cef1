/*
 * Manages asset bundles stored under the persistent data path. Init builds the base path and loads
 * the platform manifest; after that, bundles are loaded on request and their assets read by name.
 * Each load request adds a LoadAssetBundleHelp component that fills the shared cache, and lookups
 * and Unload use the same cache. When QPlatform.IsSimple() is true, loads and unloads do no work
 * and just run their callbacks. The nested AsyLoadAssetBundle fetches a single bundle through WWW
 * from any URL and registers it in the same cache.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace JiangHu
{
    public class NormalLoadedAssetBundle
    {
        /// <summary>
        /// The wrapped bundle. Unload and GetAsset use it without a null check.
        /// </summary>
        public AssetBundle m_AssetBundle;

        public NormalLoadedAssetBundle(AssetBundle assetBundle)
        {
            m_AssetBundle = assetBundle;
        }

        public T GetAsset<T>(string _Name) where T : UnityEngine.Object
        {
            // An empty or null name returns null without touching the bundle.
            if (!string.IsNullOrEmpty(_Name)) return m_AssetBundle.LoadAsset<T>(_Name);
            return null;
        }

        public virtual void Unload()
        {
            // Passing true also unloads the assets already loaded from this bundle.
            m_AssetBundle.Unload(true);
        }
    }

    /// <summary>
    /// 普通的资源加载管理器
    /// 资源被标记为AssetBundle后可以被这个类加载
    /// </summary>
    public class QNormalAssetMng : MonoSingleton<QNormalAssetMng>
    {
        /// <summary>
        /// Set by Init to "&lt;persistentDataPath&gt;/&lt;platform&gt;/". It ends with a slash, so
        /// bundle names can be appended directly.
        /// </summary>
        private string baseUrl;
        /// <summary>
        /// Stays null until the manifest bundle loads. While it is null, helpers skip dependency
        /// expansion.
        /// </summary>
        private AssetBundleManifest mAssetBundleManifest;

        public QNormalAssetMng()
        {
            baseUrl = string.Empty;
        }

        public void Init(System.Action _Finsh)
        {
            baseUrl = Application.persistentDataPath + "/" + QPlatform.GetPlatformName() + "/";

            // If the manifest is already loaded, _Finsh runs at once, so calling Init again does
            // not load it again.
            if (QPlatform.IsSimple() || mAssetBundleManifest != null)
                _Finsh();
            else
                StartCoroutine(IeAnimLoadManifest(_Finsh));
        }

        public string GetBaseUrl()
        {
            return baseUrl;
        }

        public void Unload(string assetbundle)
        {
            if (QPlatform.IsSimple()) return;

            // The entry is removed so that a later LoadAssetBundle reads the file again, not a
            // bundle that has been unloaded.
            if (LoadAssetBundleHelp.mLoadedAssetBundles.ContainsKey(assetbundle))
            {
                LoadAssetBundleHelp.mLoadedAssetBundles[assetbundle].Unload();
                LoadAssetBundleHelp.mLoadedAssetBundles.Remove(assetbundle);
            }
        }

        public void LoadAssetBundle(string assetBundleName, System.Action<float> _Progress, System.Action _Finsh)
        {
            if (QPlatform.IsSimple())
            {
                _Progress(1f);
                _Finsh();
                return;
            }
            // A cached bundle finishes at once. Both callbacks run before this method returns.
            if (LoadAssetBundleHelp.mLoadedAssetBundles.ContainsKey(assetBundleName))
            {
                _Progress(1f);
                _Finsh();
            }
            else
            {
                // Each request gets its own helper component, so several loads can run at the same
                // time on this GameObject.
                LoadAssetBundleHelp help = gameObject.AddComponent<LoadAssetBundleHelp>();
                help.SetBaseInfo(baseUrl, mAssetBundleManifest);
                help.Init(assetBundleName, _Progress, _Finsh);
            }
        }

        public void LoadAssetBundles(List<string> assetBundleName, System.Action<float> _Progress, System.Action _Finsh)
        {
            if (QPlatform.IsSimple())
            {
                _Progress(1f);
                _Finsh();
                return;
            }

            // The load is skipped only when every name is cached. For example, with 2 of 3 cached,
            // count is 2, not 3, so a helper loads the list and skips the two cached ones. An
            // empty list gives 0 == 0 and finishes at once.
            int count = 0;
            for (int i = 0; i < assetBundleName.Count; i++)
            {
                if (LoadAssetBundleHelp.mLoadedAssetBundles.ContainsKey(assetBundleName[i]))
                {
                    count++;
                }
            }
            bool b = count == assetBundleName.Count;
            if (b)
            {
                _Progress(1f);
                _Finsh();
            }
            else
            {
                LoadAssetBundleHelp help = gameObject.AddComponent<LoadAssetBundleHelp>();
                help.SetBaseInfo(baseUrl, mAssetBundleManifest);
                // The caller's list is passed as is, and the helper appends dependencies to it.
                help.Init(assetBundleName, _Progress, _Finsh);
            }
        }

        public UnityEngine.Object LoadAsset(string assetBundleName, string assetName ,Type type)
        {
            // Returns null unless the bundle was loaded first through LoadAssetBundle or
            // LoadAssetBundles.
            if (LoadAssetBundleHelp.mLoadedAssetBundles.ContainsKey(assetBundleName))
            {
                NormalLoadedAssetBundle bundle = LoadAssetBundleHelp.mLoadedAssetBundles[assetBundleName];
                return bundle.m_AssetBundle.LoadAsset(assetName, type);
            }
            return null;
        }

        public UnityEngine.Object[] LoadAssets(string assetBundleName, Type type)
        {
            if (LoadAssetBundleHelp.mLoadedAssetBundles.ContainsKey(assetBundleName))
            {
                NormalLoadedAssetBundle bundle = LoadAssetBundleHelp.mLoadedAssetBundles[assetBundleName];
                return bundle.m_AssetBundle.LoadAllAssets(type);
            }
            return null;
        }

        /// <summary>
        ///  file:///../streamingAsset 路径
        /// </summary>
        /// <returns></returns>
        public static string GetWWWStreamingAssetsPath()
        {
            string str = string.Empty;
            var pltFrom = Application.platform;
            if (pltFrom != RuntimePlatform.Android)
            { //固定走file
                str = "file://";
            }
            str += QTool.GetStreamAttsetsPath();
            return str;
        }

        public static string GetDefaultIp()
        {
            TextAsset txt_asset = Resources.Load("AssetBundleServerURL") as TextAsset;
            // The text is trimmed of whitespace. If the resource is absent, the result is null.
            return txt_asset != null ? txt_asset.text.Trim() : null;
        }

        System.Collections.IEnumerator IeAnimLoadManifest(Action _Finsh)
        {
            // The manifest bundle lives in the platform folder and carries the platform name
            // itself.
            string url = baseUrl + QPlatform.GetPlatformName();
            AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(url);
            yield return request;
            if (request.isDone && request.assetBundle != null)
            {
                mAssetBundleManifest = request.assetBundle.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
            }
            // Runs even when loading fails, leaving the manifest null so later loads fetch no
            // dependencies.
            _Finsh();
        }

        /// <summary>
        /// Loads one bundle over WWW, from any base URL, then calls back and destroys itself.
        /// </summary>
        public class AsyLoadAssetBundle : MonoBehaviour     
        {
            public void Init<T>(string _BaseUrl, string _AbType, string _AssetName, System.Action<T> _Del) where T : UnityEngine.Object   
            {           
                StartCoroutine(IeAnim<T>(_BaseUrl,_AbType, _AssetName,_Del));
            }

            public void Init(string _BaseUrl, string _AbType, Action<NormalLoadedAssetBundle> _Del)
            {
                StartCoroutine(IeAnimLoadAssetBundle(_BaseUrl, _AbType, _Del));
            }

            System.Collections.IEnumerator IeAnimLoadAssetBundle(string _BaseUrl, string _AbType, Action<NormalLoadedAssetBundle> _Del)
            {
                WWW www = new WWW(_BaseUrl + _AbType);
                yield return www;
                if (string.IsNullOrEmpty(www.error))
                {
                    NormalLoadedAssetBundle bundle = null;
                    // A cached bundle is reused. Otherwise the downloaded bundle is registered
                    // through AddBundle.
                    if (LoadAssetBundleHelp.mLoadedAssetBundles.ContainsKey(_AbType))
                    {
                        bundle = LoadAssetBundleHelp.mLoadedAssetBundles[_AbType];
                    }
                    else if (www.assetBundle != null)
                    {
                        bundle = LoadAssetBundleHelp.AddBundle(www.assetBundle);
                    }
                    yield return 0;
                    // The callback may get null if the download succeeded but held no bundle.
                    _Del(bundle);
                }
                else
                {
                    Debug.LogError("加载: " + _AbType + "错误:" + www.error);
                    _Del(null);
                }
                Destroy(this);
            }

            System.Collections.IEnumerator IeAnim<T>(string _BaseUrl, string _AbType, string _AssetName, System.Action<T> _Del) where T : UnityEngine.Object
            {
                WWW www = new WWW(_BaseUrl + _AbType);
                yield return www;
                if (string.IsNullOrEmpty(www.error))
                { 
                    NormalLoadedAssetBundle bundle = null;
                    if (LoadAssetBundleHelp.mLoadedAssetBundles.ContainsKey(_AbType))
                    {
                        bundle = LoadAssetBundleHelp.mLoadedAssetBundles[_AbType];
                    }
                    else if (www.assetBundle != null)
                    {
                        bundle = LoadAssetBundleHelp.AddBundle(www.assetBundle);                    
                    }
                    yield return 0;
                    // The result is null if there is no bundle or the asset name is empty.
                    T asset = bundle != null ? bundle.GetAsset<T>(_AssetName) : null;
                    _Del(asset);
                }
                else
                {
                    Debug.LogError("加载: " + _AbType + "_" + _AssetName + "错误:" + www.error);
                    _Del(null);
                }
                Destroy(this);
            }
        }
    }
}
