// Stand-in for xLua's LuaEnv (XLua/Src/LuaEnv.cs), without a Lua VM: this project ships no Lua.
using System;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        // Internal in xLua; public here because the generated DelegateBridge lives in the game's assembly.
        public IntPtr rawL = IntPtr.Zero;
        public ObjectTranslator translator;
        public object luaEnvLock = new object();

        bool disposed;

        public LuaEnv()
        {
            translator = new ObjectTranslator();
        }

        /// <summary>Runs a chunk. A chunk of only blanks and comments runs (returns no values); real code needs the Lua VM.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk")
        {
            if (disposed)
            {
                throw new ObjectDisposedException("LuaEnv", "DoString on a disposed LuaEnv");
            }
            if (!IsEmptyChunk(chunk))
            {
                throw NoVM("DoString(\"" + chunkName + "\")");
            }
            return null;
        }

        /// <summary>Reads the error of a failed call from the Lua stack and throws it.</summary>
        public void ThrowExceptionFromError(int oldTop)
        {
            throw NoVM("ThrowExceptionFromError");
        }

        public void Dispose()
        {
            disposed = true;
        }

        internal static NotSupportedException NoVM(string what)
        {
            return new NotSupportedException("XLua stand-in: " + what + " needs the Lua VM, which this build does not have.");
        }

        // True when the chunk holds nothing but white space, a leading #! line, and -- or --[[ ]] comments.
        static bool IsEmptyChunk(string chunk)
        {
            if (chunk == null)
            {
                return true;
            }
            int i = 0;
            int n = chunk.Length;
            if (chunk.StartsWith("#"))
            {
                i = SkipLine(chunk, i);
            }
            while (i < n)
            {
                char c = chunk[i];
                if (char.IsWhiteSpace(c) || c == '\uFEFF')
                {
                    i++;
                }
                else if (c == '-' && i + 1 < n && chunk[i + 1] == '-')
                {
                    i += 2;
                    int level = LongBracketLevel(chunk, i);
                    if (level < 0)
                    {
                        i = SkipLine(chunk, i);
                    }
                    else
                    {
                        string close = "]" + new string('=', level) + "]";
                        int end = chunk.IndexOf(close, i + level + 2, StringComparison.Ordinal);
                        if (end < 0)
                        {
                            return false;
                        }
                        i = end + close.Length;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        static int SkipLine(string s, int i)
        {
            int end = s.IndexOf('\n', i);
            return end < 0 ? s.Length : end + 1;
        }

        // The number of '=' in an opening long bracket "[==[" at i, or -1 when there is none.
        static int LongBracketLevel(string s, int i)
        {
            if (i >= s.Length || s[i] != '[')
            {
                return -1;
            }
            int j = i + 1;
            while (j < s.Length && s[j] == '=')
            {
                j++;
            }
            return j < s.Length && s[j] == '[' ? j - i - 1 : -1;
        }
    }
}
