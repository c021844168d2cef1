/*
 * Each public method here lets C# code call one Lua function through a fixed signature. It locks
 * the shared Lua environment, pushes the error handler and then the referenced function, pushes
 * the arguments by type, and runs a protected call. It then converts the result back to the
 * declared C# type and resets the stack. All methods share one Lua state and the inherited fields
 * luaEnv, luaReference and errorFuncRef, so every step runs inside the environment lock and the
 * stack is back at its entry height before the lock is released. The methods differ only in
 * argument count, which push call each argument type uses, and how any return value is read back.
 */
using System;
using System.Collections.Generic;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        /// <summary>
        /// Calls the referenced Lua function with three arguments and reads one result as
        /// QSpineNormalCtr. Stack trace with 3 values already present: the handler lands at 4
        /// (errFunc), the function at 5 and the arguments at 6 to 8. lua_pcall replaces the
        /// function and arguments with one result at 5, which is errFunc + 1, and lua_settop(3)
        /// then drops the handler and the result.
        /// </summary>
        public JiangHu.QSpineNormalCtr __Gen_Delegate_Imp180(object p0, UnityEngine.Vector3 p1, UnityEngine.Space p2)
        {
            // The lock covers the whole sequence because every index below assumes no other thread
            // pushes onto the same state between load_error_func and lua_settop.
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                // errFunc is the stack index of the pushed error handler. Everything later is
                // addressed relative to it, so errFunc - 1 is the height the stack had on entry,
                // and errFunc is also passed to lua_pcall as the message handler position.
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                // The function must sit directly above the handler and below its arguments,
                // because lua_pcall takes the function from just under the number of arguments it
                // is told to pop.
                LuaDLL.Lua.lua_getref(L, luaReference);
                // PushAny picks the Lua representation from the runtime type of the object, so p0
                // is not tied to one C# type.
                translator.PushAny(L, p0);
                
                // Vector3 goes through its own push call, so the struct is not boxed to object at
                // this call site as it would be through PushAny.
                translator.PushUnityEngineVector3(L, p1);
				// The enum goes through the translator's typed Push rather than a numeric push, so
				// its Lua form is whatever the translator defines for that enum type.
				translator.Push(L, p2);
                
                // The argument count 3 must match the pushes above. Result count 1 makes Lua pad a
                // missing return with nil and drop extra returns, so after a successful call
                // errFunc + 1 holds exactly one value.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                // A non-zero status means the Lua function raised an error. The method then leaves
                // by exception, passing the entry height errFunc - 1, the same value the success
                // path restores with lua_settop.
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // GetObject converts the result slot toward the requested type, and the cast
                // narrows the returned object. If that object is not a QSpineNormalCtr the cast
                // throws InvalidCastException, while a null reference passes through.
                JiangHu.QSpineNormalCtr __gen_ret = (JiangHu.QSpineNormalCtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.QSpineNormalCtr));
                // Setting the top back to errFunc - 1 removes both the result and the handler,
                // leaving the caller's stack as it was on entry. The result was read on the line
                // before, and swapping the two lines would read a slot that no longer exists.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Same sequence as the three-argument QSpineNormalCtr call above without the Space
        /// argument.
        /// </summary>
        public JiangHu.QSpineNormalCtr __Gen_Delegate_Imp181(object p0, UnityEngine.Vector3 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushUnityEngineVector3(L, p1);
                
                // The 2 counts p0 and p1. A count of 3 would make lua_pcall treat the error
                // handler as the function to call, because it takes the function from just below
                // the counted arguments.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.QSpineNormalCtr __gen_ret = (JiangHu.QSpineNormalCtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.QSpineNormalCtr));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Takes an object and a Space value and returns a Vector3 built from the single Lua
        /// result.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp182(object p0, UnityEngine.Space p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
				translator.Push(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Value-type results are read through the out overload of Get instead of
                // GetObject, so no cast from object is needed. The declaration and the read share
                // one line.
                UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Four arguments and no return value, so nothing is read from the stack after the call.
        /// </summary>
        public void __Gen_Delegate_Imp183(object p0, object p1, bool p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                // lua_pushboolean maps each bool directly to a Lua boolean, so the Lua function
                // sees true or false, never nil, in these two positions.
                LuaDLL.Lua.lua_pushboolean(L, p2);
                
                LuaDLL.Lua.lua_pushboolean(L, p3);
                
                // Result count 0 discards whatever the Lua function returns, so after a successful
                // call the handler at errFunc is again the top of the stack.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Here the reset removes only the handler, since no result slot was requested.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        
        /// <summary>
        /// Calls Lua with an object, a float and a bool and expects a DOTween Tweener back.
        /// </summary>
        public DG.Tweening.Tweener __Gen_Delegate_Imp184(object p0, float p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                // The float widens to the double that lua_pushnumber takes. The widening is exact,
                // so 0.5f arrives as 0.5 but 0.1f arrives as 0.100000001490116, not 0.1.
                LuaDLL.Lua.lua_pushnumber(L, p1);
                
                LuaDLL.Lua.lua_pushboolean(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Same narrowing as the other reference results: a non-Tweener object makes the
                // cast throw, and null passes through.
                DG.Tweening.Tweener __gen_ret = (DG.Tweening.Tweener)translator.GetObject(L, errFunc + 1, typeof(DG.Tweening.Tweener));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Single-argument form: one push, one argument and one result at errFunc + 1.
        /// </summary>
        public Spine.TrackEntry __Gen_Delegate_Imp185(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The cast accepts a null reference, so a null from GetObject comes back as a null
                // TrackEntry rather than an exception.
                Spine.TrackEntry __gen_ret = (Spine.TrackEntry)translator.GetObject(L, errFunc + 1, typeof(Spine.TrackEntry));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Same single-argument pattern, but the result is converted to a Spine AnimationState.
        /// </summary>
        public Spine.AnimationState __Gen_Delegate_Imp186(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Spine.AnimationState __gen_ret = (Spine.AnimationState)translator.GetObject(L, errFunc + 1, typeof(Spine.AnimationState));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Two object arguments, both pushed with PushAny in declaration order, and one Bone
        /// result.
        /// </summary>
        public Spine.Bone __Gen_Delegate_Imp187(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Spine.Bone __gen_ret = (Spine.Bone)translator.GetObject(L, errFunc + 1, typeof(Spine.Bone));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Five arguments with no result. The bools sit between object arguments, so the Lua
        /// parameter order must follow the push order exactly.
        /// </summary>
        public void __Gen_Delegate_Imp188(object p0, object p1, bool p2, bool p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                LuaDLL.Lua.lua_pushboolean(L, p2);
                
                LuaDLL.Lua.lua_pushboolean(L, p3);
                
                translator.PushAny(L, p4);
                
                // The 5 covers p0 to p4 in push order. Lua receives them as its first through
                // fifth parameters in that same order.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        
        /// <summary>
        /// One object in and one Transform out through GetObject and a cast.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp189(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Same shape as the Transform call, with the result converted to SkillModel.
        /// </summary>
        public JiangHu.SkillModel __Gen_Delegate_Imp190(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.SkillModel __gen_ret = (JiangHu.SkillModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.SkillModel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Mixes an object, an int and another object, with no return value.
        /// </summary>
        public void __Gen_Delegate_Imp191(object p0, int p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                // The int uses the integer push, not lua_pushnumber as the float arguments in this
                // file do.
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                translator.PushAny(L, p2);
                
                // Three arguments are counted: p0, the integer and p2.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        
        /// <summary>
        /// One object in and a Vector3 out, read through the value-type Get like the Space-taking
        /// Vector3 call.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp192(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Five arguments covering every scalar push used in this file except the 64-bit one:
        /// PushAny twice, then a boolean, a number and an integer.
        /// </summary>
        public void __Gen_Delegate_Imp193(object p0, object p1, bool p2, float p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                LuaDLL.Lua.lua_pushboolean(L, p2);
                
                // The float follows the same exact widening to double described for the Tweener
                // call.
                LuaDLL.Lua.lua_pushnumber(L, p3);
                
                LuaDLL.Lua.xlua_pushinteger(L, p4);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        
        /// <summary>
        /// Two objects in and a Vector3 out. The result is read through Get with an out parameter,
        /// so no cast is involved.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp194(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Same arguments as the first method in this file, but no result is requested.
        /// </summary>
        public void __Gen_Delegate_Imp195(object p0, UnityEngine.Vector3 p1, UnityEngine.Space p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushUnityEngineVector3(L, p1);
				translator.Push(L, p2);
                
                // The result count is 0 here, so nothing is read back, unlike the three-argument
                // call that returns QSpineNormalCtr.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        
        /// <summary>
        /// The eAnimState enum sits in the second position, between object arguments, and there is
        /// no return value.
        /// </summary>
        public void __Gen_Delegate_Imp196(object p0, JiangHu.eAnimState p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
				// The enum uses the translator's typed Push, like the Space arguments earlier.
				translator.Push(L, p1);
                
                translator.PushAny(L, p2);
                
                translator.PushAny(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        
        /// <summary>
        /// Two arguments, an object and an eHeroSubFaction enum, with no result.
        /// </summary>
        public void __Gen_Delegate_Imp197(object p0, JiangHu.eHeroSubFaction p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
				translator.Push(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        
        /// <summary>
        /// The only argument is an enum, so the first pushed value after the function is not an
        /// object.
        /// </summary>
        public string __Gen_Delegate_Imp198(JiangHu.eAnimState p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
				// With only the enum pushed, the argument count given to lua_pcall is 1.
				translator.Push(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_tostring reads the result slot as text. Under the Lua C API a number result
                // is converted to its string form, and other non-string values do not convert.
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// The eAnimState result comes back through the value-type Get overload, not a cast.
        /// </summary>
        public JiangHu.eAnimState __Gen_Delegate_Imp199(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.eAnimState __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// One object in and a QTexsCtr reference out.
        /// </summary>
        public JiangHu.QTexsCtr __Gen_Delegate_Imp200(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.QTexsCtr __gen_ret = (JiangHu.QTexsCtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.QTexsCtr));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Returns a bool computed by Lua from an object and an eAnimState value.
        /// </summary>
        public bool __Gen_Delegate_Imp201(object p0, JiangHu.eAnimState p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
				translator.Push(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_toboolean follows Lua truthiness: nil and false give false, and every other
                // value, including the number 0, gives true.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Same two arguments as the bool-returning call just above, but the result count is 0, so
        /// any Lua return is discarded.
        /// </summary>
        public void __Gen_Delegate_Imp202(object p0, JiangHu.eAnimState p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
				translator.Push(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        
        /// <summary>
        /// Two objects in and an eAnimState out, read with the out overload of Get.
        /// </summary>
        public JiangHu.eAnimState __Gen_Delegate_Imp203(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.eAnimState __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// The Lua function receives an object, an object, a bool and a float, in that order, and
        /// returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp204(object p0, object p1, bool p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                LuaDLL.Lua.lua_pushboolean(L, p2);
                
                LuaDLL.Lua.lua_pushnumber(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        
        /// <summary>
        /// Returns a generic List of Sprite from an object and an eHeroSubFaction enum.
        /// </summary>
        public System.Collections.Generic.List<UnityEngine.Sprite> __Gen_Delegate_Imp205(object p0, JiangHu.eHeroSubFaction p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
				translator.Push(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The full generic type is passed to GetObject and used again in the cast. A
                // result of any other type, such as a list of a different element type, makes the
                // cast throw.
                System.Collections.Generic.List<UnityEngine.Sprite> __gen_ret = (System.Collections.Generic.List<UnityEngine.Sprite>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<UnityEngine.Sprite>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Four arguments, with the int last, and one QTexsCtr result.
        /// </summary>
        public JiangHu.QTexsCtr __Gen_Delegate_Imp206(object p0, object p1, object p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                translator.PushAny(L, p2);
                
                // The trailing int uses the integer push, and it is the fourth value counted in
                // the lua_pcall below.
                LuaDLL.Lua.xlua_pushinteger(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.QTexsCtr __gen_ret = (JiangHu.QTexsCtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.QTexsCtr));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Returns an IEnumerator built from two objects and an int.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp207(object p0, object p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The enumerator is taken from the result slot before the stack reset and returned
                // to the caller. Iterating it later happens outside this method's lock.
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// A float between two object arguments, with no return value.
        /// </summary>
        public void __Gen_Delegate_Imp208(object p0, float p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                LuaDLL.Lua.lua_pushnumber(L, p1);
                
                translator.PushAny(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        
        /// <summary>
        /// Two long arguments follow the object, and nothing is returned.
        /// </summary>
        public void __Gen_Delegate_Imp209(object p0, long p1, long p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                // Each long goes through the 64-bit push rather than lua_pushnumber, whose double
                // argument cannot represent every long exactly; for example, 9007199254740993 is
                // not exactly representable as a double.
                LuaDLL.Lua.lua_pushint64(L, p1);
                
                LuaDLL.Lua.lua_pushint64(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        
        /// <summary>
        /// One object in and a QImage out.
        /// </summary>
        public JiangHu.QImage __Gen_Delegate_Imp210(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.QImage __gen_ret = (JiangHu.QImage)translator.GetObject(L, errFunc + 1, typeof(JiangHu.QImage));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Two objects in and a QCommonViewMng out.
        /// </summary>
        public JiangHu.QCommonViewMng __Gen_Delegate_Imp211(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.QCommonViewMng __gen_ret = (JiangHu.QCommonViewMng)translator.GetObject(L, errFunc + 1, typeof(JiangHu.QCommonViewMng));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// One object in and a UnityEngine.UI.Image out.
        /// </summary>
        public UnityEngine.UI.Image __Gen_Delegate_Imp212(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UnityEngine.UI.Image __gen_ret = (UnityEngine.UI.Image)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.UI.Image));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Calls Lua with one string and expects two results: a byte array as the return value, and
        /// a replacement string written back through the ref parameter.
        /// </summary>
        public byte[] __Gen_Delegate_Imp213(ref string p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                // No translator is fetched because the only argument and both results are a string
                // and a byte array, handled by direct stack calls.
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				
                LuaDLL.Lua.lua_getref(L, luaReference);
                
                // The current value of p0 is passed in, so the ref parameter acts as both input
                // and output.
                LuaDLL.Lua.lua_pushstring(L, p0);
                
                // Result count 2 places the first Lua return at errFunc + 1 and the second at
                // errFunc + 2. If the function returns only one value, the second slot is nil.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 2, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The second return replaces the caller's string. On an error the exception is
                // thrown before this line, so p0 keeps its old value.
                p0 = LuaDLL.Lua.lua_tostring(L, errFunc + 2);
                // The byte array is the first return, at errFunc + 1.
                byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, errFunc + 1);
                // Both results are read before this reset, which discards the two results and the
                // handler together.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// One object in, with the result converted back to a LuaEnv through GetObject and a cast.
        /// </summary>
        public LuaEnv __Gen_Delegate_Imp214(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaEnv __gen_ret = (LuaEnv)translator.GetObject(L, errFunc + 1, typeof(LuaEnv));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
        /// <summary>
        /// Two objects in and one result converted to a LuaFunction.
        /// </summary>
        public LuaFunction __Gen_Delegate_Imp215(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
				var translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                translator.PushAny(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0) 
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The read must happen here, while the returned value still occupies errFunc + 1.
                // After the lua_settop below, that slot is gone.
                LuaFunction __gen_ret = (LuaFunction)translator.GetObject(L, errFunc + 1, typeof(LuaFunction));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        
    }
}
