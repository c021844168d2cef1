/*
 * Loads a list of asset bundles, plus everything the manifest says they depend on, from local
 * files, one bundle at a time inside a coroutine. Loaded bundles go into a static dictionary that
 * other loaders share. The caller must call SetBaseInfo before Init, because Init starts the
 * coroutine at once. After the finish callback runs, the component removes itself.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

namespace JiangHu
{
    public class LoadAssetBundleHelp : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Shared cache of bundles, keyed by the bundle's own name. Every loader and the unload
        /// path read and change this dictionary.
        /// </summary>
        public static Dictionary<string, NormalLoadedAssetBundle> mLoadedAssetBundles = new Dictionary<string, NormalLoadedAssetBundle>();

        private System.Action<float> progress;
        private System.Action finsh;
        private List<string> toloads;
        private string baseUrl;
        private AssetBundleManifest manifest;

        public LoadAssetBundleHelp()
        {
            baseUrl = string.Empty;
        }

        /// <summary>
        /// If a bundle of the same name is already cached, it is returned, so repeated calls never
        /// throw on a duplicate key.
        /// </summary>
        public static NormalLoadedAssetBundle AddBundle(AssetBundle _Bundle)
        {
            NormalLoadedAssetBundle bundle = null;
            if (mLoadedAssetBundles.ContainsKey(_Bundle.name))
            {
                bundle = mLoadedAssetBundles[_Bundle.name];
            }
            else
            {
                bundle = new NormalLoadedAssetBundle(_Bundle);
                mLoadedAssetBundles.Add(_Bundle.name, bundle);
            }
            return bundle;
        }

        public void SetBaseInfo(string _Url, AssetBundleManifest _AssetBundleManifest)
        {
            baseUrl = _Url;
            manifest = _AssetBundleManifest;
        }

        /// <summary>
        /// The list is kept by reference. Dependency names are appended to it, so the caller's list
        /// grows.
        /// </summary>
        public void Init(List<string> _Bundles, System.Action<float> _DelProgress, System.Action _Finsh)
        {
            toloads = _Bundles;
            progress = _DelProgress;
            finsh = _Finsh;
            StartCoroutine(IeAnim());
        }

        public void Init(string _Bundle, System.Action<float> _DelProgress, System.Action _Finsh)
        {
            List<string> list = new List<string>();
            list.Add(_Bundle);
            Init(list, _DelProgress, _Finsh);
        }

        System.Collections.IEnumerator IeAnim()
        {
            // toloads.Count is re-read on every pass, so appended dependencies are expanded too.
            // For example, ["ui"] plus dependency "common" gives ["ui","common"], and "common" is
            // then checked in turn.
            for (int i = 0; i < toloads.Count; i++)
            {
                string name = toloads[i];
                GetDependencies(name, toloads);
            }
            for (int i = 0; i < toloads.Count; i++)
            {
                string item = toloads[i];
                if (!mLoadedAssetBundles.ContainsKey(item))
                {
                    // A missing file is skipped without error, but progress is still reported for
                    // it.
                    bool fileExit = QIOHelper.IsFileExists(baseUrl + item);
                    if (fileExit)
                    {
                        AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(baseUrl + item);
                        yield return request;
                        if (request.isDone && request.assetBundle != null)
                        {
                            // The cache is checked again because another loader may have added the
                            // bundle during the yield.
                            if (!mLoadedAssetBundles.ContainsKey(item))
                            {
                                AddBundle(request.assetBundle);
                            }
                        }
                    }
                }
                // With 4 entries, the reported values are 0.25, 0.5, 0.75 and 1.
                progress((i + 1) / (float)toloads.Count);
            }
            // Waits one frame before the finish callback runs.
            yield return 0;
            finsh();
            Destroy(this);
        }

        private void GetDependencies(string assetBundleName, List<string> _AllInfo)
        {
            // With no manifest, nothing is expanded and only the named bundles load.
            string[] dependencies = manifest != null ? manifest.GetAllDependencies(assetBundleName) : null;
            if (dependencies != null)
            {
                for (int i = 0; i < dependencies.Length; i++)
                {
                    string dependency = dependencies[i];
                    // The Contains check stops repeats and keeps cyclic dependencies from
                    // recursing forever.
                    if (!_AllInfo.Contains(dependency))
                    {
                        _AllInfo.Add(dependency);
                        GetDependencies(dependency, _AllInfo);
                    }
                }
            }
        }
    }
}
