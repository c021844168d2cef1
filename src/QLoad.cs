/*
 * Caches assets loaded through QNormalAssetMng so repeated requests return the same object.
 * GameObjects, sprites, sprite groups and Spine skeleton data each have a static dictionary keyed
 * by GetUUid, and a lookup falls through to the asset manager only on a miss. The eABType
 * overloads turn the enum into a bundle name with TranAbToStr and delegate to the string versions.
 * Fonts use their own lazily created dictionary keyed "Num" or "Word". LoadTex, LoadAudioClicp and
 * LoadResource always go straight to the asset manager with no caching.
 */
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 公共加载类,
/// </summary>
using XLua;
namespace JiangHu
{
    [Hotfix]
    public static class QLoad
    {
        public static void Clear()
        {
            // Empties the four asset caches; dicAllFont is not touched, so loaded fonts persist
            // across Clear.
            dicGo.Clear();
            dicSpr.Clear();
            dicSprs.Clear();
            dicInfo.Clear();
        }

        /// <summary>
        /// 加载gameobject
        /// </summary>
        /// <param name="_Assetbunlde"></param>
        /// <param name="_AssetName"></param>
        /// <returns></returns>
        public static GameObject LoadGo(string _Assetbunlde, string _AssetName)
        {
            // The key joins bundle and asset names with "_", for example "ui" and "btn" give
            // "ui_btn".
            string uuid = GetUUid(_Assetbunlde, _AssetName);
            if (dicGo.ContainsKey(uuid))
            {
                return dicGo[uuid];
            }
            GameObject obj = MonoSingleton<QNormalAssetMng>.Instance.LoadAsset(_Assetbunlde, _AssetName, typeof(GameObject)) as GameObject;
            // The result is stored even when the load returns null, so a missing asset keeps
            // returning null from the cache until Clear.
            dicGo.Add(uuid, obj);
            return obj;
        }

        /// <summary>
        /// 加载gameobject
        /// </summary>
        /// <param name="_Assetbunlde"></param>
        /// <param name="_AssetName"></param>
        /// <returns></returns>
        public static GameObject LoadGo(eABType _Assetbunlde, string _AssetName)
        {
            return LoadGo(MonoSingleton<QResourceMng>.Instance.TranAbToStr(_Assetbunlde), _AssetName);
        }

        /// <summary>
        /// 加载sprite
        /// </summary>
        /// <param name="_Assetbunlde"></param>
        /// <param name="_AssetName"></param>
        /// <returns></returns>
        public static Sprite LoadSprite(string _Assetbunlde, string _AssetName)
        {
            string uuid = GetUUid(_Assetbunlde, _AssetName);
            if (dicSpr.ContainsKey(uuid))
            {
                return dicSpr[uuid];
            }
            // Same rule as LoadGo: a null sprite is cached as well.
            Sprite spr = MonoSingleton<QNormalAssetMng>.Instance.LoadAsset(_Assetbunlde, _AssetName, typeof(Sprite)) as Sprite;
            dicSpr.Add(uuid, spr);
            return spr;
        }

        /// <summary>
        /// 加载sprite
        /// </summary>
        /// <param name="_Assetbunlde"></param>
        /// <param name="_AssetName"></param>
        /// <returns></returns>
        public static Sprite LoadSprite(eABType _Assetbunlde, string _AssetName)
        {
            return LoadSprite(MonoSingleton<QResourceMng>.Instance.TranAbToStr(_Assetbunlde), _AssetName);
        }

        /// <summary>
        /// 加载item图片
        /// </summary>
        /// <param name="_Assetbunlde"></param>
        /// <returns></returns>
        public static List<Sprite> LoadSprites(string _Assetbunlde)
        {
            // With an empty asset name the key is the bundle name plus "_", for example "icons_",
            // which keeps group entries apart from single sprites in the same bundle.
            string uuid = GetUUid(_Assetbunlde, string.Empty);
            if (dicSprs.ContainsKey(uuid))
            {
                return dicSprs[uuid];
            }
            UnityEngine.Object[] objs = MonoSingleton<QNormalAssetMng>.Instance.LoadAssets(_Assetbunlde, typeof(Sprite));
            List<Sprite> lst = new List<Sprite>();
            // A null result becomes an empty list that is cached; entries that are not sprites are
            // added as null by the "as" cast.
            if (objs != null)
            {
                for (int i = 0; i < objs.Length; i++)
                {
                    lst.Add(objs[i] as Sprite);
                }
            }
            dicSprs.Add(uuid, lst);
            return lst;
        }

        /// <summary>
        /// 加载骨骼动画信息
        /// </summary>
        /// <param name="assetBundleName"></param>
        /// <param name="assetName"></param>
        /// <returns></returns>
        public static SkeletonDataAsset LoadSDA(string assetBundleName, string assetName)
        {
            string uuid = GetUUid(assetBundleName, assetName);
            if (dicInfo.ContainsKey(uuid))
            {
                return dicInfo[uuid];
            }
            SkeletonDataAsset ass = MonoSingleton<QNormalAssetMng>.Instance.LoadAsset(assetBundleName, assetName, typeof(SkeletonDataAsset)) as SkeletonDataAsset;
            // Unlike the other caches, only successful loads are stored here, so a failed load is
            // retried on the next call.
            if (ass != null)
            {
                dicInfo.Add(uuid, ass);
            }
            return ass;
        }

        /// <summary>
        /// 加载骨骼动画信息
        /// </summary>
        /// <param name="_ABType"></param>
        /// <param name="assetName"></param>
        /// <returns></returns>
        public static SkeletonDataAsset LoadSDA(eABType _ABType, string assetName)
        {
            string str = MonoSingleton<QResourceMng>.Instance.TranAbToStr(_ABType);
            return LoadSDA(str, assetName);
        }

        /// <summary>
        /// 加载item图片
        /// </summary>
        /// <param name="_Assetbunlde"></param>
        /// <returns></returns>
        public static List<Sprite> LoadSprites(eABType _Assetbunlde)
        {
            return LoadSprites(MonoSingleton<QResourceMng>.Instance.TranAbToStr(_Assetbunlde));
        }

        /// <summary>
        /// 加载文本类
        /// </summary>
        /// <param name="_AbType"></param>
        /// <param name="_AssetName"></param>
        /// <returns></returns>
        public static TextAsset LoadTex(eABType _AbType, string _AssetName)
        {
            return LoadResource(_AbType, _AssetName, typeof(TextAsset)) as TextAsset;
        }

        /// <summary>
        /// 加载字体
        /// </summary>
        /// <param name="_IsNum"></param>
        /// <returns></returns>
        public static Font LoadFont(bool _IsNum)
        {
            // Created on first use rather than at class load, and not emptied by Clear.
            if (dicAllFont == null)
            {
                dicAllFont = new Dictionary<string, Font>();
            }
            string strName = _IsNum ? "Num" : "Word";
            // A null font from a failed load is cached too, so it is not retried.
            if (!dicAllFont.ContainsKey(strName))
            {
                var temp = LoadResource(eABType.CommonFont, strName, typeof(Font)) as Font;
                dicAllFont.Add(strName, temp);
            }
            return dicAllFont[strName];
        }

        /// <summary>
        /// 加载剪辑片段
        /// </summary>
        /// <param name="assetBundleName"></param>
        /// <param name="assetName"></param>
        /// <returns></returns>
        public static AudioClip LoadAudioClicp(string assetBundleName, string assetName)
        {
            // A null or empty name returns null without asking the asset manager.
            if (!string.IsNullOrEmpty(assetName))
            {
                AudioClip p = LoadResource(assetBundleName, assetName, typeof(AudioClip)) as AudioClip;
                return p;
            }

            return null;
        }

        public static UnityEngine.Object LoadResource(eABType _AbType, string _AssetName, Type _Type)
        {
            return LoadResource(MonoSingleton<QResourceMng>.Instance.TranAbToStr(_AbType), _AssetName, _Type);
        }

        /// <summary>
        /// Shared path for the uncached loads.
        /// </summary>
        public static UnityEngine.Object LoadResource(string _Name, string _AssetName, Type _Type)
        {
            return MonoSingleton<QNormalAssetMng>.Instance.LoadAsset(_Name, _AssetName, _Type);
        }

        /// <summary>
        /// 计算Hash
        /// </summary>
        /// <param name="_Assetbunlde"></param>
        /// <param name="_AssetName"></param>
        /// <returns></returns>
        static string GetUUid(string _Assetbunlde, string _AssetName)
        {
            // Plain concatenation of the two names with "_" between them.
            return _Assetbunlde + "_" + _AssetName;
        }

        /// <summary>
        /// 保存的loadgo
        /// </summary>
        static Dictionary<string, GameObject> dicGo = new Dictionary<string, GameObject>();

        /// <summary>
        /// 保存的loadSprite
        /// </summary>
        static Dictionary<string, Sprite> dicSpr = new Dictionary<string, Sprite>();

        /// <summary>
        /// 保存的加载的资源组，主要是图片加载，相当于频繁加载的文件专用
        /// </summary>
        static Dictionary<string, List<Sprite>> dicSprs = new Dictionary<string, List<Sprite>>();

        /// <summary>
        /// 保存加载的资源组信息
        /// </summary>
        static Dictionary<string, SkeletonDataAsset> dicInfo = new Dictionary<string, SkeletonDataAsset>();

        /// <summary>
        /// 所有字体
        /// </summary>
        static Dictionary<string, Font> dicAllFont = null;
    }
}
