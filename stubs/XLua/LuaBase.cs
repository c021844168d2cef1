// Stand-in for xLua's LuaBase, DelegateBridgeBase and LuaFunction (XLua/Src/LuaBase.cs, DelegateBridge.cs, LuaFunction.cs).
namespace XLua
{
    /// <summary>A reference to a Lua value held in the registry of a LuaEnv.</summary>
    public abstract class LuaBase
    {
        protected int luaReference;
        protected LuaEnv luaEnv;
    }

    /// <summary>Base of the generated DelegateBridge: a Lua function that stands in for a C# method (a hotfix).</summary>
    public abstract class DelegateBridgeBase : LuaBase
    {
        protected int errorFuncRef;
    }

    public class LuaFunction : LuaBase
    {
    }
}
