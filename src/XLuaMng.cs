/*
 * Owns one LuaEnv. Init runs each TextAsset loaded from the CommonHotfix bundle through it, using
 * the asset's name as the chunk name. OnDestroy disposes the environment.
 */
using UnityEngine;
using XLua;

namespace JiangHu
{
    /// <summary>
    /// Lua管理: 运行 common/hotfix 包里的热更脚本
    /// </summary>
    public class XLuaMng : MonoSingleton<XLuaMng>
    {
        LuaEnv luaEnv;

        public void Init()
        {
            // A second call to Init reuses the existing environment but runs every script again.
            if (luaEnv == null)
            {
                luaEnv = new LuaEnv();
            }
            string bundle = MonoSingleton<QResourceMng>.Instance.TranAbToStr(eABType.CommonHotfix);
            Object[] scripts = MonoSingleton<QNormalAssetMng>.Instance.LoadAssets(bundle, typeof(TextAsset));
            // If the load returns null, the environment is still created but no script runs.
            if (scripts == null) { return; }
            for (int i = 0; i < scripts.Length; i++)
            {
                TextAsset script = scripts[i] as TextAsset;
                if (script != null)
                {
                    luaEnv.DoString(script.text, script.name);
                }
            }
        }

        void OnDestroy()
        {
            if (luaEnv != null)
            {
                luaEnv.Dispose();
                luaEnv = null;
            }
        }
    }
}
