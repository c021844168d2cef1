/*
 * Calls Lua functions through typed C# signatures. Each public method invokes the Lua function
 * held by luaReference with its C# arguments and, where it has a return type, converts the first
 * Lua result back to that type. Every method follows the same sequence under the environment lock:
 * load the error handler, push the function from the registry, push the arguments in parameter
 * order, run lua_pcall, report a failure through luaEnv, read the result, then reset the stack
 * top. The methods share luaEnv, errorFuncRef and luaReference from the class. The translator
 * decides how object, enum and vector arguments are pushed. The argument count given to lua_pcall
 * must equal the number of pushes made just before it.
 */
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
	public partial class DelegateBridge : DelegateBridgeBase
	{
		/// <summary>
		/// Calls the Lua function with two objects and a vector and asks lua_pcall for zero
		/// results, so anything the Lua side returns is dropped.
		/// </summary>
		public void __Gen_Delegate_Imp112(object p0, object p1, UnityEngine.Vector3 p2)
		{
			// The lock is held for the whole sequence so that no other thread can push onto or pop
			// from the shared Lua stack between the pushes, the call and the reset.
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				// The code treats errFunc as the handler's slot just above the caller's stack. So
				// errFunc - 1 is the height to restore, the Lua function lands at errFunc + 1, and
				// errFunc itself is given to lua_pcall as the message handler.
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				// The function must be pushed before the arguments, because lua_pcall expects it
				// directly below them.
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				// A Vector3 goes through its own push method, not through PushAny.
				translator.PushUnityEngineVector3(L, p2);
				
				// The 3 counts the three argument pushes above. With nresults 0, Lua keeps no
				// returned values, so only the handler remains above errFunc - 1 afterwards.
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
				// A nonzero status means the Lua function raised an error and the error value is
				// on top of the stack; ThrowExceptionFromError receives the pre-call height.
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// Restores the stack to its height before the handler was loaded. Without this,
				// each call would leave the handler slot behind and the stack would grow with
				// every invocation.
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Returns the Lua function's first result as a float. The enum argument goes through the
		/// translator's typed Push rather than PushAny.
		/// </summary>
		public float __Gen_Delegate_Imp113(object p0, JiangHu.eHudType p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				
				// Asking for exactly one result makes Lua pad with nil or drop extra values, so
				// exactly one value sits at errFunc + 1 after a successful call.
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// Example: if errFunc is 5, the function sits at 6 and p0 and p1 at 7 and 8. After
				// the call, the single result replaces them at 6, which is errFunc + 1. The double
				// from Lua is narrowed to float here.
				float __gen_ret = (float)LuaAPI.lua_tonumber(L, errFunc + 1);
				// The result must be read before this reset, because settop(4) in the example
				// above pops it along with the handler.
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Passes an object, two floats as Lua numbers and a bool. The returned value is converted
		/// to a list of tweeners by the translator.
		/// </summary>
		public System.Collections.Generic.List<DG.Tweening.Tweener> __Gen_Delegate_Imp114(object p0, float p1, float p2, bool p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				// lua_pushnumber takes a double, so each float is widened without loss before it
				// reaches Lua.
				LuaAPI.lua_pushnumber(L, p1);
				LuaAPI.lua_pushnumber(L, p2);
				LuaAPI.lua_pushboolean(L, p3);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// GetObject receives the target type so the translator can convert the Lua value.
				// The cast then gives that object its static type.
				System.Collections.Generic.List<DG.Tweening.Tweener> __gen_ret = (System.Collections.Generic.List<DG.Tweening.Tweener>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<DG.Tweening.Tweener>));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Pushes five arguments in parameter order: object, enum, object, int through
		/// xlua_pushinteger, and vector. If a parameter is added or removed, the count of 5 below
		/// must change with it.
		/// </summary>
		public void __Gen_Delegate_Imp115(object p0, JiangHu.eBattleResoultType p1, object p2, int p3, UnityEngine.Vector3 p4)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				translator.PushAny(L, p2);
				LuaAPI.xlua_pushinteger(L, p3);
				translator.PushUnityEngineVector3(L, p4);
				
				// Five pushes precede this call; a mismatch would make Lua treat the function or a
				// stray slot as an argument.
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Uses the same void pattern with six arguments. p5 comes after the vector and still goes
		/// through PushAny, so the Lua side sees the C# parameter order exactly.
		/// </summary>
		public void __Gen_Delegate_Imp116(object p0, object p1, object p2, int p3, UnityEngine.Vector3 p4, object p5)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				translator.PushAny(L, p2);
				LuaAPI.xlua_pushinteger(L, p3);
				translator.PushUnityEngineVector3(L, p4);
				translator.PushAny(L, p5);
				
				// Six pushes precede this call, matching the six parameters.
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Makes a void call with three objects followed by a vector, four arguments in all.
		/// </summary>
		public void __Gen_Delegate_Imp117(object p0, object p1, object p2, UnityEngine.Vector3 p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				translator.PushAny(L, p2);
				translator.PushUnityEngineVector3(L, p3);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Takes the longest argument list here. The Lua function receives the arguments as
		/// parameters one to seven in the same order, with the bool pushed natively and the vector
		/// last.
		/// </summary>
		public void __Gen_Delegate_Imp118(object p0, JiangHu.eHudType p1, object p2, object p3, object p4, bool p5, UnityEngine.Vector3 p6)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				translator.PushAny(L, p2);
				translator.PushAny(L, p3);
				translator.PushAny(L, p4);
				LuaAPI.lua_pushboolean(L, p5);
				translator.PushUnityEngineVector3(L, p6);
				
				// The count of 7 is one object, one enum, three objects, one bool and one vector.
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 7, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Makes a one-argument call whose first result is converted to QHudTextItem through
		/// GetObject with that type.
		/// </summary>
		public JiangHu.QHudTextItem __Gen_Delegate_Imp119(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				// One argument and one result; the result replaces the function at errFunc + 1.
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.QHudTextItem __gen_ret = (JiangHu.QHudTextItem)translator.GetObject(L, errFunc + 1, typeof(JiangHu.QHudTextItem));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Makes a void call with an object, an enum and two objects; the enum is pushed by the
		/// typed Push and the rest by PushAny.
		/// </summary>
		public void __Gen_Delegate_Imp120(object p0, JiangHu.eHudType p1, object p2, object p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				translator.PushAny(L, p2);
				translator.PushAny(L, p3);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Same shape as the method above without its last object, so lua_pcall gets 3 instead of
		/// 4.
		/// </summary>
		public void __Gen_Delegate_Imp121(object p0, JiangHu.eHudType p1, object p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				translator.PushAny(L, p2);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Returns a JObject that the translator produces from the Lua function's result.
		/// </summary>
		public Newtonsoft.Json.Linq.JObject __Gen_Delegate_Imp122(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				Newtonsoft.Json.Linq.JObject __gen_ret = (Newtonsoft.Json.Linq.JObject)translator.GetObject(L, errFunc + 1, typeof(Newtonsoft.Json.Linq.JObject));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Returns the Lua result as a byte array read with lua_tobytes. The read happens before
		/// the reset pops the Lua value.
		/// </summary>
		public byte[] __Gen_Delegate_Imp123(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				byte[] __gen_ret = LuaAPI.lua_tobytes(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Returns the Lua result as an IEnumerator, converted by the translator from whatever
		/// value the function hands back.
		/// </summary>
		public System.Collections.IEnumerator __Gen_Delegate_Imp124(object p0, object p1, object p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				translator.PushAny(L, p2);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Pushes a socket AddressFamily enum through the typed Push, then an object and an int.
		/// Lua's results are discarded.
		/// </summary>
		public void __Gen_Delegate_Imp125(object p0, System.Net.Sockets.AddressFamily p1, object p2, int p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				translator.PushAny(L, p2);
				LuaAPI.xlua_pushinteger(L, p3);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Extends the previous signature with a trailing object, so the count becomes 5.
		/// </summary>
		public void __Gen_Delegate_Imp126(object p0, System.Net.Sockets.AddressFamily p1, object p2, int p3, object p4)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				translator.PushAny(L, p2);
				LuaAPI.xlua_pushinteger(L, p3);
				translator.PushAny(L, p4);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Makes a void call whose third argument is an int pushed as a Lua integer between objects
		/// passed through PushAny.
		/// </summary>
		public void __Gen_Delegate_Imp127(object p0, object p1, int p2, object p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				LuaAPI.xlua_pushinteger(L, p2);
				translator.PushAny(L, p3);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Returns a byte array read with lua_tobytes from the single result of a two-argument
		/// call.
		/// </summary>
		public byte[] __Gen_Delegate_Imp128(object p0, object p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				byte[] __gen_ret = LuaAPI.lua_tobytes(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Same as the two-argument byte-array call, with a third object pushed, so lua_pcall
		/// receives 3.
		/// </summary>
		public byte[] __Gen_Delegate_Imp129(object p0, object p1, object p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				translator.PushAny(L, p2);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				byte[] __gen_ret = LuaAPI.lua_tobytes(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Returns a dictionary of string-keyed dictionaries. The nested generic type is passed to
		/// GetObject so the translator knows the full target shape.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, object>> __Gen_Delegate_Imp130(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, object>> __gen_ret = (System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, object>>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, object>>));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Makes a void call with three objects, a bool and a float. The float is widened to a Lua
		/// number as the last argument.
		/// </summary>
		public void __Gen_Delegate_Imp131(object p0, object p1, object p2, bool p3, float p4)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				translator.PushAny(L, p2);
				LuaAPI.lua_pushboolean(L, p3);
				LuaAPI.lua_pushnumber(L, p4);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Same as the call above without the trailing float, four arguments in all.
		/// </summary>
		public void __Gen_Delegate_Imp132(object p0, object p1, object p2, bool p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				translator.PushAny(L, p2);
				LuaAPI.lua_pushboolean(L, p3);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Returns the Lua result as an int through xlua_tointeger, read from errFunc + 1 before
		/// the stack is reset.
		/// </summary>
		public int __Gen_Delegate_Imp133(object p0, object p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				int __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Returns a GameObject converted by the translator from the Lua function's result.
		/// </summary>
		public UnityEngine.GameObject __Gen_Delegate_Imp134(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Makes a void call with two objects and a bool pushed natively with lua_pushboolean.
		/// </summary>
		public void __Gen_Delegate_Imp135(object p0, object p1, bool p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				LuaAPI.lua_pushboolean(L, p2);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Makes a void call with four objects, then a bool and a float, six arguments in all.
		/// </summary>
		public void __Gen_Delegate_Imp136(object p0, object p1, object p2, object p3, bool p4, float p5)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				translator.PushAny(L, p2);
				translator.PushAny(L, p3);
				LuaAPI.lua_pushboolean(L, p4);
				LuaAPI.lua_pushnumber(L, p5);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Passes an object and two ints pushed as Lua integers, and discards any results.
		/// </summary>
		public void __Gen_Delegate_Imp137(object p0, int p1, int p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				LuaAPI.xlua_pushinteger(L, p1);
				LuaAPI.xlua_pushinteger(L, p2);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Returns a QEventTriggerListener converted through GetObject with that type.
		/// </summary>
		public JiangHu.QEventTriggerListener __Gen_Delegate_Imp138(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.QEventTriggerListener __gen_ret = (JiangHu.QEventTriggerListener)translator.GetObject(L, errFunc + 1, typeof(JiangHu.QEventTriggerListener));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Returns a RawImage converted by the translator from the single Lua result.
		/// </summary>
		public UnityEngine.UI.RawImage __Gen_Delegate_Imp139(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				UnityEngine.UI.RawImage __gen_ret = (UnityEngine.UI.RawImage)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.UI.RawImage));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Passes an object, an enum and an object, and converts the result to an AudioClip.
		/// </summary>
		public UnityEngine.AudioClip __Gen_Delegate_Imp140(object p0, JiangHu.eABType p1, object p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				translator.PushAny(L, p2);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				UnityEngine.AudioClip __gen_ret = (UnityEngine.AudioClip)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.AudioClip));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Makes a void call with an object, an eSceneType enum, an object and an int.
		/// </summary>
		public void __Gen_Delegate_Imp141(object p0, JiangHu.eSceneType p1, object p2, int p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				translator.PushAny(L, p2);
				LuaAPI.xlua_pushinteger(L, p3);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Both enum arguments have the same type. Each gets its own Push, so they stay separate
		/// Lua values in the given order.
		/// </summary>
		public void __Gen_Delegate_Imp142(object p0, JiangHu.eSceneType p1, JiangHu.eSceneType p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				translator.Push(L, p2);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				
				
			}
		}
		
		/// <summary>
		/// Returns the Lua result as a string read with lua_tostring, before the reset pops it.
		/// </summary>
		public string __Gen_Delegate_Imp143(object p0, JiangHu.eABType p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.Push(L, p1);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Returns a list of eABType values converted by the translator from the Lua result.
		/// </summary>
		public System.Collections.Generic.List<JiangHu.eABType> __Gen_Delegate_Imp144(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.List<JiangHu.eABType> __gen_ret = (System.Collections.Generic.List<JiangHu.eABType>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.eABType>));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Returns a Button converted from the first result of a three-argument call.
		/// </summary>
		public UnityEngine.UI.Button __Gen_Delegate_Imp145(object p0, object p1, object p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				translator.PushAny(L, p2);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				UnityEngine.UI.Button __gen_ret = (UnityEngine.UI.Button)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.UI.Button));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		/// <summary>
		/// Same three-argument shape as the Button method, but converts the result to QButton.
		/// </summary>
		public JiangHu.QButton __Gen_Delegate_Imp146(object p0, object p1, object p2)
		{
			lock (luaEnv.luaEnvLock)
			{
				var L = luaEnv.rawL;
				int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
				LuaAPI.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				translator.PushAny(L, p2);
				
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
				if(__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.QButton __gen_ret = (JiangHu.QButton)translator.GetObject(L, errFunc + 1, typeof(JiangHu.QButton));
				LuaAPI.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
	}
    
}
