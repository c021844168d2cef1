// Stand-in for xLua's native Lua API (XLua/Src/LuaDLL.cs), without a Lua VM: every call needs the VM.
using System;

namespace XLua.LuaDLL
{
    /// <summary>
    /// Each native Lua call here throws NotSupportedException from LuaEnv.NoVM instead of acting on
    /// a Lua state, since no Lua VM is present.
    /// </summary>
    public static class Lua
    {
        public static int load_error_func(IntPtr L, int Ref)
        {
            throw LuaEnv.NoVM("load_error_func");
        }

        public static void lua_getref(IntPtr L, int reference)
        {
            throw LuaEnv.NoVM("lua_getref");
        }

        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc)
        {
            throw LuaEnv.NoVM("lua_pcall");
        }

        public static void lua_settop(IntPtr L, int newTop)
        {
            throw LuaEnv.NoVM("lua_settop");
        }

        public static void xlua_pushinteger(IntPtr L, int value)
        {
            throw LuaEnv.NoVM("xlua_pushinteger");
        }

        public static void lua_pushint64(IntPtr L, long n)
        {
            throw LuaEnv.NoVM("lua_pushint64");
        }

        public static void lua_pushnumber(IntPtr L, double number)
        {
            throw LuaEnv.NoVM("lua_pushnumber");
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            throw LuaEnv.NoVM("lua_pushboolean");
        }

        public static void lua_pushstring(IntPtr L, string str)
        {
            throw LuaEnv.NoVM("lua_pushstring");
        }

        public static int xlua_tointeger(IntPtr L, int index)
        {
            throw LuaEnv.NoVM("xlua_tointeger");
        }

        public static long lua_toint64(IntPtr L, int index)
        {
            throw LuaEnv.NoVM("lua_toint64");
        }

        public static double lua_tonumber(IntPtr L, int index)
        {
            throw LuaEnv.NoVM("lua_tonumber");
        }

        public static bool lua_toboolean(IntPtr L, int index)
        {
            throw LuaEnv.NoVM("lua_toboolean");
        }

        public static string lua_tostring(IntPtr L, int index)
        {
            throw LuaEnv.NoVM("lua_tostring");
        }

        public static byte[] lua_tobytes(IntPtr L, int index)
        {
            throw LuaEnv.NoVM("lua_tobytes");
        }
    }
}
