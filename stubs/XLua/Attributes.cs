// Stand-in for xLua's configuration attributes (XLua/Src/GenAttributes.cs); they only mark types for xLua's code generator.
using System;

namespace XLua
{
    /// <summary>Marks a type whose methods may be replaced from Lua (hotfix injection).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class HotfixAttribute : Attribute
    {
    }

    /// <summary>Marks a type that Lua code may call.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
    public class LuaCallCSharpAttribute : Attribute
    {
    }
}
