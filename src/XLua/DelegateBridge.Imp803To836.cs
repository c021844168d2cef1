/*
 * Lets C# code call a Lua function through typed methods: each method takes the Lua environment
 * lock, pushes the environment's error handler, the function held in luaReference and its
 * arguments onto the shared Lua stack, and calls it in protected mode. A nonzero status from that
 * call becomes a C# exception through luaEnv.ThrowExceptionFromError; otherwise the result, where
 * the method has one, is read from the slot just above the error handler and converted to the
 * declared return type. Every path that returns ends by resetting the stack to its height before
 * the call, so luaEnv, rawL, translator and the two registry references can be reused by the next
 * call.
 */
using System;
using System.Collections.Generic;
using XLua;
namespace XLua
{
	public partial class DelegateBridge : DelegateBridgeBase
	{
		/// <summary>
		/// Calls the referenced Lua function with p0 as its only argument and returns its single
		/// result as an int-keyed dictionary. The translator does the conversion, so the Lua side
		/// must return a value the translator can map to that dictionary type.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, JiangHu.JsonCardModel> __Gen_Delegate_Imp803(object p0)
		{
			// One Lua state is shared by every caller, and its stack is mutated step by step
			// below. Holding luaEnvLock for the whole sequence keeps another thread from pushing
			// or popping between the push, the call and the read. If an exception is thrown
			// inside, the lock statement still releases the lock.
			lock (luaEnv.luaEnvLock)
			{
				// rawL is the native Lua state pointer that every stack operation in this method
				// works on.
				System.IntPtr L = luaEnv.rawL;
				// Pushes the error handler stored under errorFuncRef, and errFunc is then treated
				// as its stack index. The code relies on that layout: errFunc - 1 is the stack
				// height before this method ran, and errFunc + 1 is where the callee and, later,
				// its result sit. For example, with 5 values already on the stack, errFunc is 6,
				// the function goes to 7, and the restore target is 5.
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				// Pushes the Lua function kept in the registry under luaReference, one slot above
				// the error handler. lua_pcall expects the function directly below its arguments,
				// so this push must come before any argument is pushed.
				LuaDLL.Lua.lua_getref(L, luaReference);
				// Because p0 is typed as object, PushAny picks the Lua representation from the
				// runtime value rather than from a declared type.
				translator.PushAny(L, p0);
				// Runs the function with 1 argument and asks for exactly 1 result, using the
				// handler at errFunc as the message handler. After the call the function and its
				// argument are gone and one value sits at errFunc + 1; with the earlier example,
				// slots 7 and 8 are replaced by a single value at 7.
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				// A nonzero status means the Lua code raised an error. ThrowExceptionFromError
				// receives errFunc - 1, the stack height from before the call, and throws, so the
				// conversion and the return below never run on that path.
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// The result is read at errFunc + 1, not at the stack top, because its position is
				// fixed relative to the handler regardless of any value pushed later. GetObject is
				// asked for the exact declared type and its object result is cast back to that
				// type.
				System.Collections.Generic.Dictionary<int, JiangHu.JsonCardModel> __gen_ret = (System.Collections.Generic.Dictionary<int, JiangHu.JsonCardModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<int, JiangHu.JsonCardModel>));
				// Drops both the result and the error handler in one step, returning the stack to
				// the height it had on entry. It must run after the result has been read, because
				// the value at errFunc + 1 is removed here.
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				// The converted value is a C# object and stays valid after the Lua slot it came
				// from has been popped.
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Same call sequence as the dictionary variant above, with one argument and one result;
		/// only the target type passed to GetObject differs, here a list of model objects.
		/// </summary>
		public System.Collections.Generic.List<JiangHu.JsonTeamModel> __Gen_Delegate_Imp804(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.List<JiangHu.JsonTeamModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonTeamModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonTeamModel>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Another one-argument, one-result call; the result is requested from the translator as an
		/// int-keyed dictionary of model objects.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, JiangHu.JsonDreamlandModel> __Gen_Delegate_Imp805(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.Dictionary<int, JiangHu.JsonDreamlandModel> __gen_ret = (System.Collections.Generic.Dictionary<int, JiangHu.JsonDreamlandModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<int, JiangHu.JsonDreamlandModel>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Returns a single model object rather than a collection; the Lua result at errFunc + 1 is
		/// converted straight to that class.
		/// </summary>
		public JiangHu.JsonTaskModel __Gen_Delegate_Imp806(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.JsonTaskModel __gen_ret = (JiangHu.JsonTaskModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonTaskModel));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Converts the Lua result to an int-keyed dictionary; the stack layout and the error path
		/// match the methods above.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, JiangHu.JsonSteleModel> __Gen_Delegate_Imp807(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.Dictionary<int, JiangHu.JsonSteleModel> __gen_ret = (System.Collections.Generic.Dictionary<int, JiangHu.JsonSteleModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<int, JiangHu.JsonSteleModel>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// One-argument call whose result is converted to a single model object of the declared
		/// class.
		/// </summary>
		public JiangHu.JsonMailModelBig __Gen_Delegate_Imp808(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.JsonMailModelBig __gen_ret = (JiangHu.JsonMailModelBig)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonMailModelBig));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		public JiangHu.JsonVipModel __Gen_Delegate_Imp809(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.JsonVipModel __gen_ret = (JiangHu.JsonVipModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonVipModel));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		public JiangHu.JsonDrawHeroInfoModel __Gen_Delegate_Imp810(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.JsonDrawHeroInfoModel __gen_ret = (JiangHu.JsonDrawHeroInfoModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonDrawHeroInfoModel));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Returns a list of model objects converted from the Lua return value by the translator.
		/// </summary>
		public System.Collections.Generic.List<JiangHu.JsonGundamModel> __Gen_Delegate_Imp811(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.List<JiangHu.JsonGundamModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonGundamModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonGundamModel>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Converts the result to the declared model class; the odd spelling of the type name is
		/// the real name of that type and must be kept as written.
		/// </summary>
		public JiangHu.JosnEquipListModel __Gen_Delegate_Imp812(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.JosnEquipListModel __gen_ret = (JiangHu.JosnEquipListModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JosnEquipListModel));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// One argument in, one result out, converted to the declared event model class.
		/// </summary>
		public JiangHu.JsonExploreEventModel __Gen_Delegate_Imp813(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.JsonExploreEventModel __gen_ret = (JiangHu.JsonExploreEventModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonExploreEventModel));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		public System.Collections.Generic.Dictionary<int, JiangHu.JsonStoryModel> __Gen_Delegate_Imp814(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.Dictionary<int, JiangHu.JsonStoryModel> __gen_ret = (System.Collections.Generic.Dictionary<int, JiangHu.JsonStoryModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<int, JiangHu.JsonStoryModel>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// The list result is built by the translator from whatever the Lua function returned at
		/// errFunc + 1.
		/// </summary>
		public System.Collections.Generic.List<JiangHu.JsonReplayModel> __Gen_Delegate_Imp815(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.List<JiangHu.JsonReplayModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonReplayModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonReplayModel>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		public JiangHu.JsonExpeditionModel __Gen_Delegate_Imp816(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.JsonExpeditionModel __gen_ret = (JiangHu.JsonExpeditionModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonExpeditionModel));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Returns a single template object converted from the Lua result.
		/// </summary>
		public JiangHu.TplItem __Gen_Delegate_Imp817(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.TplItem __gen_ret = (JiangHu.TplItem)translator.GetObject(L, errFunc + 1, typeof(JiangHu.TplItem));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Returns an enum value, so the result is not read through GetObject and a cast.
		/// </summary>
		public JiangHu.eGoodType __Gen_Delegate_Imp818(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// For this enum the translator's typed Get overload writes the value into
				// __gen_ret through an out parameter, instead of boxing it through GetObject. The
				// read still happens before settop for the same reason as in the other methods.
				JiangHu.eGoodType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Same one-argument pattern as the other template lookups, converting the result to the
		/// declared template class.
		/// </summary>
		public JiangHu.TplCard __Gen_Delegate_Imp819(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.TplCard __gen_ret = (JiangHu.TplCard)translator.GetObject(L, errFunc + 1, typeof(JiangHu.TplCard));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		public JiangHu.TplRobotEquip __Gen_Delegate_Imp820(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.TplRobotEquip __gen_ret = (JiangHu.TplRobotEquip)translator.GetObject(L, errFunc + 1, typeof(JiangHu.TplRobotEquip));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Converts the Lua result to the declared template class before the stack is reset.
		/// </summary>
		public JiangHu.TplWeapon __Gen_Delegate_Imp821(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.TplWeapon __gen_ret = (JiangHu.TplWeapon)translator.GetObject(L, errFunc + 1, typeof(JiangHu.TplWeapon));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Calls the Lua function with four arguments of different kinds and reads back an int.
		/// Each argument type gets its own push routine, and the pushes follow parameter order so
		/// the Lua function receives them as its first to fourth parameters.
		/// </summary>
		public int __Gen_Delegate_Imp822(object p0, JiangHu.eCardUseType p1, int p2, bool p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
                // The enum argument goes through the translator's typed Push overload rather than
                // PushAny, because its static type is known here.
                translator.Push(L, p1);
				// Ints are pushed directly as Lua integers without going through the translator.
				LuaDLL.Lua.xlua_pushinteger(L, p2);
				// The C# bool becomes a Lua boolean.
				LuaDLL.Lua.lua_pushboolean(L, p3);
				// The argument count is now 4, matching the four pushes above. For example, with 3
				// values on the stack before entry, errFunc is 4, the function is at 5, the
				// arguments are at 6 to 9, and after the call the single result is at 5, so
				// settop(L, 3) restores the entry height.
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// An int result is read directly as a Lua integer from errFunc + 1, with no
				// translator involved.
				int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Four arguments again: an object, two ints and a float, with an int returned. The pcall
		/// count below must stay equal to the number of pushes, or the Lua function would receive
		/// the wrong values.
		/// </summary>
		public int __Gen_Delegate_Imp823(object p0, int p1, int p2, float p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				LuaDLL.Lua.xlua_pushinteger(L, p1);
				LuaDLL.Lua.xlua_pushinteger(L, p2);
				// The float p3 is pushed as a Lua number.
				LuaDLL.Lua.lua_pushnumber(L, p3);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Two arguments, an object and an enum, and an int result; pcall below is therefore told 2
		/// arguments.
		/// </summary>
		public int __Gen_Delegate_Imp824(object p0, JiangHu.eCardUseType p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
                translator.Push(L, p1);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Passes an object and an enum and converts the result to a list of ints through
		/// GetObject, since a list cannot be read as a single Lua integer.
		/// </summary>
		public System.Collections.Generic.List<int> __Gen_Delegate_Imp825(object p0, JiangHu.eTriggerCondition p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
                translator.Push(L, p1);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// The result is read at errFunc + 1 whatever the argument count, because pcall has
				// already removed the function and both arguments.
				System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<int>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		public JiangHu.TplUpgradeStar __Gen_Delegate_Imp826(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.TplUpgradeStar __gen_ret = (JiangHu.TplUpgradeStar)translator.GetObject(L, errFunc + 1, typeof(JiangHu.TplUpgradeStar));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Takes two object arguments, each pushed with PushAny so its Lua form follows its runtime
		/// type, and returns a dictionary keyed by an enum with int lists as values.
		/// </summary>
		public System.Collections.Generic.Dictionary<JiangHu.eCardRightType, System.Collections.Generic.List<int>> __Gen_Delegate_Imp827(object p0, object p1)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				translator.PushAny(L, p1);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// The nested generic type is passed whole to GetObject, so the translator must map
				// the Lua result to the full dictionary-of-lists type.
				System.Collections.Generic.Dictionary<JiangHu.eCardRightType, System.Collections.Generic.List<int>> __gen_ret = (System.Collections.Generic.Dictionary<JiangHu.eCardRightType, System.Collections.Generic.List<int>>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<JiangHu.eCardRightType, System.Collections.Generic.List<int>>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Returns nothing, so the Lua function is called with 4 arguments and 0 requested results.
		/// </summary>
		public void __Gen_Delegate_Imp828(object p0, int p1, int p2, int p3)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				LuaDLL.Lua.xlua_pushinteger(L, p1);
				LuaDLL.Lua.xlua_pushinteger(L, p2);
				LuaDLL.Lua.xlua_pushinteger(L, p3);
				// With nresults 0, pcall leaves nothing above the error handler on success, so no
				// value is read afterwards.
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// The reset is still needed even without a result: it removes the error handler
				// that load_error_func pushed at errFunc.
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
			}
		}
		
		
		public System.Collections.Generic.Dictionary<int, JiangHu.TplMapAffix> __Gen_Delegate_Imp829(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.Dictionary<int, JiangHu.TplMapAffix> __gen_ret = (System.Collections.Generic.Dictionary<int, JiangHu.TplMapAffix>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<int, JiangHu.TplMapAffix>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// One-argument call whose result is converted to a list of mail model objects.
		/// </summary>
		public System.Collections.Generic.List<JiangHu.JsonMailModel> __Gen_Delegate_Imp830(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.List<JiangHu.JsonMailModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonMailModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonMailModel>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		public System.Collections.Generic.List<JiangHu.JsonMissonModel> __Gen_Delegate_Imp831(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.List<JiangHu.JsonMissonModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonMissonModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonMissonModel>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Converts the Lua result to a single task template object.
		/// </summary>
		public JiangHu.TplTask __Gen_Delegate_Imp832(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.TplTask __gen_ret = (JiangHu.TplTask)translator.GetObject(L, errFunc + 1, typeof(JiangHu.TplTask));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Returns a double array, so the translator is asked to build a double[] from the Lua
		/// result at errFunc + 1.
		/// </summary>
		public double[] __Gen_Delegate_Imp833(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				double[] __gen_ret = (double[])translator.GetObject(L, errFunc + 1, typeof(double[]));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Converts the Lua result to a list of shop item models in the same one-argument sequence.
		/// </summary>
		public System.Collections.Generic.List<JiangHu.JsonHeroShopItemModel> __Gen_Delegate_Imp834(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				System.Collections.Generic.List<JiangHu.JsonHeroShopItemModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonHeroShopItemModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonHeroShopItemModel>));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// Converts the result to the declared data class before the stack is restored.
		/// </summary>
		public JiangHu.ArenaData __Gen_Delegate_Imp835(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				JiangHu.ArenaData __gen_ret = (JiangHu.ArenaData)translator.GetObject(L, errFunc + 1, typeof(JiangHu.ArenaData));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
		/// <summary>
		/// The return type here is an interface, so GetObject is asked for the interface type and
		/// the value is cast to it.
		/// </summary>
		public JiangHu.IRobotSys __Gen_Delegate_Imp836(object p0)
		{
			lock (luaEnv.luaEnvLock)
			{
				System.IntPtr L = luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				ObjectTranslator translator = luaEnv.translator;
				LuaDLL.Lua.lua_getref(L, luaReference);
				translator.PushAny(L, p0);
				int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
				if (__gen_error != 0)
					luaEnv.ThrowExceptionFromError(errFunc - 1);
				// The cast succeeds only if the object produced by the translator implements the
				// interface; the stack reset follows the read as in every other method.
				JiangHu.IRobotSys __gen_ret = (JiangHu.IRobotSys)translator.GetObject(L, errFunc + 1, typeof(JiangHu.IRobotSys));
				LuaDLL.Lua.lua_settop(L, errFunc - 1);
				return __gen_ret;
			}
		}
		
		
	}
}
