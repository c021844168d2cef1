// Stand-in for xLua's ObjectTranslator (XLua/Src/ObjectTranslator.cs, plus the generated WrapPusher.cs), without a Lua VM.
using System;
using UnityEngine;

namespace XLua
{
    /// <summary>
    /// Each push and get method throws NotSupportedException instead of moving values on the Lua
    /// stack, as no Lua VM is present.
    /// </summary>
    public class ObjectTranslator
    {
        internal ObjectTranslator()
        {
        }

        public void PushAny(IntPtr L, object o)
        {
            throw LuaEnv.NoVM("ObjectTranslator.PushAny");
        }

        public void Push(IntPtr L, object o)
        {
            throw LuaEnv.NoVM("ObjectTranslator.Push");
        }

        public object GetObject(IntPtr L, int index, Type type)
        {
            throw LuaEnv.NoVM("ObjectTranslator.GetObject");
        }

        public void Get<T>(IntPtr L, int index, out T v)
        {
            throw LuaEnv.NoVM("ObjectTranslator.Get");
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            throw LuaEnv.NoVM("ObjectTranslator.GetDelegate");
        }

        public void PushUnityEngineVector3(IntPtr L, Vector3 val)
        {
            throw LuaEnv.NoVM("ObjectTranslator.PushUnityEngineVector3");
        }

        public void PushUnityEngineVector2(IntPtr L, Vector2 val)
        {
            throw LuaEnv.NoVM("ObjectTranslator.PushUnityEngineVector2");
        }

        public void PushUnityEngineColor(IntPtr L, Color val)
        {
            throw LuaEnv.NoVM("ObjectTranslator.PushUnityEngineColor");
        }
    }
}
