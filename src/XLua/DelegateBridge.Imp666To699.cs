/*
 * Each method calls one Lua function held by this bridge and returns its result as a fixed C#
 * type. Every call follows the same sequence under the environment's lock. It pushes the error
 * handler, then the referenced function, then the arguments in signature order. It then runs a
 * protected call, converts the single result if there is one, and cuts the stack back to its
 * height before the call. The methods share the inherited luaEnv, its raw state, its translator,
 * errorFuncRef and luaReference, and they keep no state of their own between calls. Any Lua error
 * becomes a C# exception instead of a return value.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        
        /// <summary>
        /// Returns the Lua function's result as a bool using Lua truthiness. A nil or false result
        /// gives false, and any other value gives true, including 0 and the empty string. A missing
        /// result reads as nil, so it also gives false.
        /// </summary>
        public bool __Gen_Delegate_Imp666(object p0, JiangHu.eMapEventEffectType p1)
        {
            // A Lua state cannot be used from two threads at once, so the whole push, call and pop
            // sequence runs under the environment's shared lock. Without the lock, two bridge
            // calls could interleave their stack slots.
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                // Pushes the error handler and returns its absolute stack index. For example, if
                // the stack held 3 values before the call, errFunc is 4. Every later index in this
                // method is computed from errFunc.
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                // Pushes the target function just above the handler, at errFunc + 1. The handler
                // must sit below the function so that lua_pcall can refer to it by index.
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                // The 2 here must equal the number of values pushed after the function. If it is
                // too large, a stack slot below the arguments is taken as the function; if it is
                // too small, extra arguments remain on the stack. Exactly 1 result is requested.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                // A nonzero status means the call failed. errFunc - 1 is the stack height before
                // this method pushed anything, so the error path knows where the stack started.
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_pcall replaces the function and its arguments with the results, starting at
                // the function's old slot. With errFunc = 4, the function was at 5 and the
                // arguments at 6 and 7, and the single result now sits at 5, which is errFunc + 1.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                // Setting the top to errFunc - 1 pops both the result and the error handler. In
                // the example this returns the stack to 3 values, so repeated calls do not grow
                // it.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes two arbitrary objects and an int, and returns an int[,] converted by the
        /// translator. If GetObject yields null, the cast passes it through as null. A non-null
        /// object of another type makes the cast throw InvalidCastException.
        /// </summary>
        public int[,] __Gen_Delegate_Imp667(object p0, object p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                // The int is pushed as a Lua integer rather than through the translator, so Lua
                // receives a plain number and not a wrapped object.
                LuaAPI.xlua_pushinteger(L, p2);
                
                // Three values were pushed after the function (two objects and one integer), so
                // nargs is 3.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The result is read at errFunc + 1, the function's old slot, not above the
                // arguments, which pcall has already removed.
                int[,] __gen_ret = (int[,])translator.GetObject(L, errFunc + 1, typeof(int[,]));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The first argument goes through PushAny, which picks its Lua representation from the
        /// runtime type. The enum argument goes through the translator's typed Push for that enum.
        /// </summary>
        public JiangHu.MapEventData __Gen_Delegate_Imp668(object p0, JiangHu.eMapEventType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                // The enum is pushed through the translator, unlike the int arguments in other
                // methods, which go straight to xlua_pushinteger.
                translator.Push(L, p1);
                
                // Two arguments are pushed and one result is expected, which matches the pushes
                // for p0 and p1.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The result is converted to MapEventData through GetObject with the target type
                // and then cast. A value of another type makes the cast throw.
                JiangHu.MapEventData __gen_ret = (JiangHu.MapEventData)translator.GetObject(L, errFunc + 1, typeof(JiangHu.MapEventData));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns an enum, which is read with the translator's typed Get out overload instead of
        /// GetObject plus a cast.
        /// </summary>
        public JiangHu.eMapEventType __Gen_Delegate_Imp669(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Get writes the value converted from the result slot into the out variable. The
                // stack is trimmed only after this read, because the slot must still exist while
                // it is being read.
                JiangHu.eMapEventType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Has the same return path as the method taking an enum, but both arguments are plain
        /// objects, so each one goes through PushAny.
        /// </summary>
        public JiangHu.MapEventData __Gen_Delegate_Imp670(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                // Two object arguments and one result. Both arguments are counted even when either
                // is null, because PushAny is called for each of them.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.MapEventData __gen_ret = (JiangHu.MapEventData)translator.GetObject(L, errFunc + 1, typeof(JiangHu.MapEventData));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Four arguments reach Lua positionally in signature order: the object, the enum, and then
        /// the two ints. Swapping the push order would silently swap the parameters that Lua sees.
        /// </summary>
        public JiangHu.MapEventSelectData __Gen_Delegate_Imp671(object p0, JiangHu.eMapEventUseType p1, int p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                // This is the last of four pushes, so the function sits at errFunc + 1 and the
                // arguments occupy errFunc + 2 through errFunc + 5.
                LuaAPI.xlua_pushinteger(L, p3);
                
                // nargs is 4 because four pushes follow the function.
                int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The result is converted to MapEventSelectData and cast. Code changes must keep
                // the result read before lua_settop, because settop discards that slot.
                JiangHu.MapEventSelectData __gen_ret = (JiangHu.MapEventSelectData)translator.GetObject(L, errFunc + 1, typeof(JiangHu.MapEventSelectData));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes two objects and returns MapEventSelectData. It differs from the previous method
        /// only in its argument list.
        /// </summary>
        public JiangHu.MapEventSelectData __Gen_Delegate_Imp672(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                // Two pushes follow the function, so nargs is 2.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.MapEventSelectData __gen_ret = (JiangHu.MapEventSelectData)translator.GetObject(L, errFunc + 1, typeof(JiangHu.MapEventSelectData));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The second argument is a typed enum, pushed through the translator's typed Push.
        /// </summary>
        public JiangHu.MapEventSelectData __Gen_Delegate_Imp673(object p0, JiangHu.ePowerArea p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                // One object and one enum give two arguments and one result.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.MapEventSelectData __gen_ret = (JiangHu.MapEventSelectData)translator.GetObject(L, errFunc + 1, typeof(JiangHu.MapEventSelectData));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The enum goes through the translator and the int goes straight to the Lua stack.
        /// Together with the object, that makes three arguments.
        /// </summary>
        public JiangHu.MapEventSelectData __Gen_Delegate_Imp674(object p0, JiangHu.eMapEventEffectType p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                // nargs is 3, counting the object, the enum and the integer.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.MapEventSelectData __gen_ret = (JiangHu.MapEventSelectData)translator.GetObject(L, errFunc + 1, typeof(JiangHu.MapEventSelectData));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and an enum and returns MapEventSelectData from the single Lua result.
        /// </summary>
        public JiangHu.MapEventSelectData __Gen_Delegate_Imp675(object p0, JiangHu.eMapEventEffectType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                // Two arguments and one result, handled with the same error and stack cleanup path
                // as the other methods.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.MapEventSelectData __gen_ret = (JiangHu.MapEventSelectData)translator.GetObject(L, errFunc + 1, typeof(JiangHu.MapEventSelectData));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and an int and returns MapEventData. The int travels as a Lua integer.
        /// </summary>
        public JiangHu.MapEventData __Gen_Delegate_Imp676(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                // nargs of 2 matches the PushAny call and the xlua_pushinteger call.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.MapEventData __gen_ret = (JiangHu.MapEventData)translator.GetObject(L, errFunc + 1, typeof(JiangHu.MapEventData));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a Food converted by the translator from the Lua function's only result.
        /// </summary>
        public JiangHu.Food __Gen_Delegate_Imp677(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // GetObject looks up the result at errFunc + 1. If the function returned nothing,
                // that slot holds the nil that pcall pads in for the requested result.
                JiangHu.Food __gen_ret = (JiangHu.Food)translator.GetObject(L, errFunc + 1, typeof(JiangHu.Food));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a Vector3 through the translator's typed Get, rather than GetObject plus a cast.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp678(object p0, int p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                // The bool is pushed as a native Lua boolean, so Lua sees true or false and not a
                // wrapped object.
                LuaAPI.lua_pushboolean(L, p2);
                
                // Three arguments (the object, the int and the bool) and one result.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The Vector3 is filled in from the result slot by the out overload, which is the
                // same pattern used for enum returns.
                UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes a single object and returns a List of QSpinePeopleCtr, converted with the list
        /// type passed to GetObject.
        /// </summary>
        public System.Collections.Generic.List<JiangHu.QSpinePeopleCtr> __Gen_Delegate_Imp679(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                
                // One argument and one result. With errFunc = 4, the function is at 5, the
                // argument is at 6, and after the call the result is at 5.
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The cast to the generic list type throws if the translator returns an object of
                // another type. A null result stays null.
                System.Collections.Generic.List<JiangHu.QSpinePeopleCtr> __gen_ret = (System.Collections.Generic.List<JiangHu.QSpinePeopleCtr>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.QSpinePeopleCtr>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Five arguments in signature order: the object, the enum, two ints and a bool. The result
        /// is a Vector3.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp680(object p0, JiangHu.ePointType p1, int p2, int p3, bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                LuaAPI.lua_pushboolean(L, p4);
                
                // nargs is 5. The result still lands at errFunc + 1 no matter how many arguments
                // were pushed, because pcall removes the arguments.
                int __gen_error = LuaAPI.lua_pcall(L, 5, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The typed Get reads the Vector3 from the function's old slot before the stack is
                // trimmed.
                UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns nothing. Its five arguments mix objects, a bool and an int, and the push order
        /// follows the parameter order exactly.
        /// </summary>
        public void __Gen_Delegate_Imp681(object p0, object p1, bool p2, object p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                translator.PushAny(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                
                // nresults is 0, so pcall discards anything the Lua function returns, and no
                // result slot needs to be read.
                int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Even with no results, this trim is still needed to pop the error handler pushed
                // at errFunc. Without it, each call would leave one value on the stack.
                LuaAPI.lua_settop(L, errFunc - 1);
                return;
            }
        }
        
        /// <summary>
        /// Takes an object, a bool and a float, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp682(object p0, bool p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                // The float is widened to a Lua number through lua_pushnumber, so Lua receives it
                // as a floating point value.
                LuaAPI.lua_pushnumber(L, p2);
                
                // Three arguments and no results.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return;
            }
        }
        
        /// <summary>
        /// Takes one object and returns TplMapEvent, converted and cast from the single result.
        /// </summary>
        public JiangHu.TplMapEvent __Gen_Delegate_Imp683(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                
                // One argument and one result.
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.TplMapEvent __gen_ret = (JiangHu.TplMapEvent)translator.GetObject(L, errFunc + 1, typeof(JiangHu.TplMapEvent));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object and returns MapSelectItemUICtr, using the same convert, cast and trim
        /// sequence as the other object-returning methods.
        /// </summary>
        public JiangHu.MapSelectItemUICtr __Gen_Delegate_Imp684(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The cast throws if the converted result is of another type.
                JiangHu.MapSelectItemUICtr __gen_ret = (JiangHu.MapSelectItemUICtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.MapSelectItemUICtr));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns nothing. The enum sits third among four arguments and is pushed through the
        /// translator, while the other three go through PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp685(object p0, object p1, JiangHu.eMapEventEffectType p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.Push(L, p2);
                translator.PushAny(L, p3);
                
                // Four arguments are counted, and no results are expected.
                int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return;
            }
        }
        
        /// <summary>
        /// All five arguments are plain objects, so each goes through PushAny. The result is
        /// MapEventSelectData.
        /// </summary>
        public JiangHu.MapEventSelectData __Gen_Delegate_Imp686(object p0, object p1, object p2, object p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                
                // nargs of 5 must match the five PushAny calls above it.
                int __gen_error = LuaAPI.lua_pcall(L, 5, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.MapEventSelectData __gen_ret = (JiangHu.MapEventSelectData)translator.GetObject(L, errFunc + 1, typeof(JiangHu.MapEventSelectData));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns nothing. Its five arguments are the object, the enum, the int and two more
        /// objects, pushed in that order.
        /// </summary>
        public void __Gen_Delegate_Imp687(object p0, JiangHu.eMapEventEffectType p1, int p2, object p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                
                // Five arguments and zero results.
                int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return;
            }
        }
        
        /// <summary>
        /// Takes two objects followed by an enum and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp688(object p0, object p1, JiangHu.eMapEventUseType p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.Push(L, p2);
                
                // Three arguments and no results. The trim that follows removes only the error
                // handler.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return;
            }
        }
        
        /// <summary>
        /// Returns a List of string, converted from the Lua result through GetObject with that list
        /// type.
        /// </summary>
        public System.Collections.Generic.List<string> __Gen_Delegate_Imp689(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                // Two arguments (the object and the int) and one result.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<string>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object, an enum and an int, and returns a List of CardModel.
        /// </summary>
        public System.Collections.Generic.List<JiangHu.CardModel> __Gen_Delegate_Imp690(object p0, JiangHu.eCardPageType p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                // nargs is 3, matching the three pushes that follow the function.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.CardModel> __gen_ret = (System.Collections.Generic.List<JiangHu.CardModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.CardModel>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The enum is the first parameter here, so it is pushed before the object. Lua receives
        /// the values in this order.
        /// </summary>
        public void __Gen_Delegate_Imp691(JiangHu.eCardPageType p0, object p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.Push(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                // Three arguments and no results.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return;
            }
        }
        
        /// <summary>
        /// Takes an enum followed by an object and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp692(JiangHu.eCardPoolType p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.Push(L, p0);
                translator.PushAny(L, p1);
                
                // Two arguments and zero results.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return;
            }
        }
        
        /// <summary>
        /// Takes one object and returns DreamHeroModel from the single result.
        /// </summary>
        public JiangHu.DreamHeroModel __Gen_Delegate_Imp693(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                
                // One argument and one result, read at errFunc + 1.
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.DreamHeroModel __gen_ret = (JiangHu.DreamHeroModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.DreamHeroModel));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The MapItemPos argument goes through the translator's typed Push after the two PushAny
        /// calls. Nothing is returned.
        /// </summary>
        public void __Gen_Delegate_Imp694(object p0, object p1, JiangHu.MapItemPos p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.Push(L, p2);
                
                // Three arguments and no results.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return;
            }
        }
        
        /// <summary>
        /// Takes two objects followed by an enum and returns nothing. The enum is pushed through
        /// the typed Push overload.
        /// </summary>
        public void __Gen_Delegate_Imp695(object p0, object p1, JiangHu.eMapEventState p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.Push(L, p2);
                
                // Three arguments and no results. The error check and trim follow the same pattern
                // as in every other method.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return;
            }
        }
        
        /// <summary>
        /// Takes an object and a MapItemPos, and returns MapItemUICtr through GetObject and a cast.
        /// </summary>
        public JiangHu.MapItemUICtr __Gen_Delegate_Imp696(object p0, JiangHu.MapItemPos p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                // Two arguments and one result.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.MapItemUICtr __gen_ret = (JiangHu.MapItemUICtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.MapItemUICtr));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and a MapItemPos. It returns a Vector3 read with the typed Get overload.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp697(object p0, JiangHu.MapItemPos p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The Vector3 is read from errFunc + 1 before lua_settop discards that slot.
                UnityEngine.Vector3 __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and an int, and returns a Transform converted by GetObject. The cast
        /// throws on a result of another type.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp698(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                // Two arguments and one result.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Transform));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and a bool, and returns a Sprite. The bool travels as a native Lua
        /// boolean.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp699(object p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaAPI.lua_getref(L, this.luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                
                // Two arguments and one result. As in every method, the trim that follows restores
                // the stack to errFunc - 1.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UnityEngine.Sprite __gen_ret = (UnityEngine.Sprite)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Sprite));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
    }
}
