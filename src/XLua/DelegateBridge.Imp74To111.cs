/*
 * Each method here calls one Lua function, held through luaReference, with typed C# arguments and
 * turns its results back into C# values, so a C# delegate with a matching signature can be served
 * by Lua code. Every method runs the same sequence under luaEnv.luaEnvLock. It pushes the error
 * handler from errorFuncRef, pushes the referenced function, and pushes the arguments in parameter
 * order. It then runs lua_pcall, throws on a non-zero status, reads results upward from errFunc +
 * 1, and cuts the stack back to errFunc - 1. The shared state is the single Lua state rawL and the
 * translator, which converts enums, structs and objects.
 */
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        /// <summary>
        /// Passes one enum value to the Lua function and returns its single result as a string.
        /// Worked stack trace: if the stack held 5 slots on entry, the handler lands at 6 (errFunc
        /// = 6), the function at 7 and the argument at 8. After lua_pcall, the function and
        /// argument are replaced by the one result at 7, which is errFunc + 1.
        /// </summary>
        public string __Gen_Delegate_Imp74(JiangHu.eCardSpecialPower p0)
        {
            // The whole push, call and pop sequence runs under the lock because rawL is one shared
            // stack. A second thread pushing between these steps would shift every index computed
            // from errFunc.
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                // errFunc is used as the stack index of the error handler, and every later index
                // in this method is counted relative to it rather than as an absolute slot.
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                // The callee must sit directly above the handler and below its arguments, because
                // lua_pcall takes the function from the slot just under the pushed arguments.
                LuaAPI.lua_getref(L, luaReference);
// The enum goes through the translator rather than a raw API push, so the translator decides how
// values of this enum type are represented on the Lua side.
translator.Push(L, p0);
                
                // The argument count 1 and result count 1 must match the pushes above and the read
                // below. Lua pads missing results with nil and drops extra ones, so a Lua function
                // that returns nothing still leaves exactly one slot at errFunc + 1.
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                // A non-zero status means the Lua code raised an error. The exception path is
                // handed errFunc - 1, the stack height on entry, because the settop at the end is
                // skipped once an exception is thrown.
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // A Lua number in the result slot is converted to its text form here, while values
                // that are neither strings nor numbers give no text through the Lua C API.
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                // Setting the top to errFunc - 1 removes both the result and the error handler,
                // leaving the stack as it was on entry. The string has already been read into a C#
                // value, so the pop does not affect it.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same shape as __Gen_Delegate_Imp74 for a different enum parameter type: one argument
        /// pushed through the translator, one string read from errFunc + 1, then the stack reset to
        /// its entry height.
        /// </summary>
        public string __Gen_Delegate_Imp75(JiangHu.ePlayCardErrorCode p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with two arguments and expects two results. The first result
        /// becomes the returned string array and the second fills p1. Because p1 is an out
        /// parameter, it is never sent to Lua; only p0 and p2 are pushed.
        /// </summary>
        public string[] __Gen_Delegate_Imp76(JiangHu.eBattleResoultType p0, out bool p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
// The int is pushed as a Lua integer after the enum, so the Lua function receives (p0, p2) in that
// order, with no slot for p1.
LuaAPI.xlua_pushinteger(L, p2);
                
                // With two results they land at errFunc + 1 and errFunc + 2 in return order. For
                // example, return {"a"}, true puts the table at errFunc + 1 and true at errFunc +
                // 2.
                var __gen_error = LuaAPI.lua_pcall(L, 2, 2, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The second result follows Lua truthiness: only nil and false read as false, so a
                // Lua 0 or an empty string sets p1 to true. A function returning a single value
                // leaves this slot as padded nil, giving false.
                p1 = LuaAPI.lua_toboolean(L, errFunc + 2);
                // The translator is asked for a string[] from the first result slot. Both reads
                // must happen before the settop below, which discards the two result slots
                // together with the handler.
                string[] __gen_ret = (string[])translator.GetObject(L, errFunc + 1, typeof(string[]));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an enum and a bool and returns one string. The bool arrives in Lua as a native
        /// boolean, after the enum.
        /// </summary>
        public string __Gen_Delegate_Imp77(JiangHu.eHurtType p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
LuaAPI.lua_pushboolean(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an enum and a float and returns one string. The float is pushed with
        /// lua_pushnumber, so Lua receives it widened to a double: 0.1f arrives as
        /// 0.100000001490116..., not as 0.1.
        /// </summary>
        public string __Gen_Delegate_Imp78(JiangHu.eTimingType p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
LuaAPI.lua_pushnumber(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One enum in, one string out, with the same stack arithmetic as __Gen_Delegate_Imp74.
        /// </summary>
        public string __Gen_Delegate_Imp79(JiangHu.eBagType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One enum in, one string out. If the Lua function returns a table or nil, the read at
        /// errFunc + 1 yields no text rather than a converted value.
        /// </summary>
        public string __Gen_Delegate_Imp80(JiangHu.eGoodType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One enum in, one string out. The lock statement releases luaEnvLock even when the error
        /// path throws, so a failing Lua call does not block later calls.
        /// </summary>
        public string __Gen_Delegate_Imp81(JiangHu.eFiveQuationType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One enum in, one string out. The single pcall result replaces the function slot, so
        /// errFunc + 1 first holds the callee and then the result.
        /// </summary>
        public string __Gen_Delegate_Imp82(JiangHu.eThreeQuationType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One enum in, one string out. The enum is converted by the translator, while the string
        /// result is read with the raw API.
        /// </summary>
        public string __Gen_Delegate_Imp83(JiangHu.eActorType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One enum in, one string out, following the sequence described for __Gen_Delegate_Imp74.
        /// </summary>
        public string __Gen_Delegate_Imp84(JiangHu.ePlayerProperty p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One enum in, one string out. Extra values returned by the Lua function are dropped,
        /// because the call asks for exactly one result.
        /// </summary>
        public string __Gen_Delegate_Imp85(JiangHu.eTriggerCondition p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One enum in, one string out. Nothing is left on the stack on return, so repeated calls
        /// do not grow rawL.
        /// </summary>
        public string __Gen_Delegate_Imp86(JiangHu.eHeroFaction p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One enum in, one string out, with the handler at errFunc and the result directly above
        /// it.
        /// </summary>
        public string __Gen_Delegate_Imp87(JiangHu.eEquipPos p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The first argument is an arbitrary object pushed with PushAny, which chooses a Lua form
        /// from its runtime type, and the second is an enum pushed with Push. Lua sees them as (p0,
        /// p1), and one string is read back.
        /// </summary>
        public string __Gen_Delegate_Imp88(object p0, JiangHu.eFiveQuationType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
translator.Push(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One enum in, one string out. The same error path throws before any result is read.
        /// </summary>
        public string __Gen_Delegate_Imp89(JiangHu.eCardFaction p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One enum in, one string out, following the sequence described for __Gen_Delegate_Imp74.
        /// </summary>
        public string __Gen_Delegate_Imp90(JiangHu.eCardType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One enum in, one string out. The result is converted before the stack is cut back to
        /// errFunc - 1.
        /// </summary>
        public string __Gen_Delegate_Imp91(JiangHu.eCardSubType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.Push(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments and reads one boolean result. No translator is fetched because only
        /// raw API calls are needed. With zero arguments, the callee sits at errFunc + 1 and its
        /// result replaces it there.
        /// </summary>
        public bool __Gen_Delegate_Imp92()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                LuaAPI.lua_getref(L, luaReference);
                
                
                var __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // A nil result, including the padding when the Lua function returns nothing, reads
                // as false. Any number, even 0, reads as true.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns a Vector3 that the translator builds from the single Lua
        /// result.
        /// </summary>
        public UnityEngine.Vector3 __Gen_Delegate_Imp93()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                
                var __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
// The struct is written into the out local before lua_settop discards the result slot it was read
// from.
translator.Get(L, errFunc + 1, out UnityEngine.Vector3 __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three arguments and no results: an object, an enum and another object, in that order.
        /// With a result count of 0, nothing stays above errFunc after the call, so the final
        /// settop only removes the error handler.
        /// </summary>
        public void __Gen_Delegate_Imp94(object p0, JiangHu.eSceneType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
translator.Push(L, p1);
translator.PushAny(L, p2);
                
                var __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns an enum value produced by Lua. The conversion from the
        /// Lua result to the enum type is left to translator.Get.
        /// </summary>
        public JiangHu.eGameType __Gen_Delegate_Imp95()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                
                var __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
translator.Get(L, errFunc + 1, out JiangHu.eGameType __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes a bool and converts the single Lua result into a DateTime struct through the
        /// translator before the stack is reset.
        /// </summary>
        public System.DateTime __Gen_Delegate_Imp96(bool p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
LuaAPI.lua_pushboolean(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
translator.Get(L, errFunc + 1, out System.DateTime __gen_ret);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns a 64-bit integer read directly with lua_toint64, so no
        /// translator is fetched.
        /// </summary>
        public long __Gen_Delegate_Imp97()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                LuaAPI.lua_getref(L, luaReference);
                
                
                var __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                long __gen_ret = LuaAPI.lua_toint64(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object plus enum with no result; the same call as __Gen_Delegate_Imp94 without the third
        /// argument.
        /// </summary>
        public void __Gen_Delegate_Imp98(object p0, JiangHu.eSceneType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
translator.Push(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Object plus float with no result. The float is widened to a Lua number, as in
        /// __Gen_Delegate_Imp78.
        /// </summary>
        public void __Gen_Delegate_Imp99(object p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
LuaAPI.lua_pushnumber(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Pushes an object, an int and a float, and converts the single result to an AudioSource
        /// through translator.GetObject and a cast. The int uses xlua_pushinteger, so 3 arrives in
        /// Lua as the integer 3, while the float arrives as a floating-point number.
        /// </summary>
        public UnityEngine.AudioSource __Gen_Delegate_Imp100(object p0, int p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
LuaAPI.xlua_pushinteger(L, p1);
LuaAPI.lua_pushnumber(L, p2);
                
                var __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UnityEngine.AudioSource __gen_ret = (UnityEngine.AudioSource)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.AudioSource));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Like __Gen_Delegate_Imp100, except the second argument is an arbitrary object pushed
        /// with PushAny instead of an int.
        /// </summary>
        public UnityEngine.AudioSource __Gen_Delegate_Imp101(object p0, object p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaAPI.lua_pushnumber(L, p2);
                
                var __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UnityEngine.AudioSource __gen_ret = (UnityEngine.AudioSource)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.AudioSource));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object and enum with no result. The settop after the call only drops the error handler.
        /// </summary>
        public void __Gen_Delegate_Imp102(object p0, JiangHu.eBuffType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
translator.Push(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Object and enum in, AudioSource out. The result slot is converted by GetObject for the
        /// AudioSource type before the cast.
        /// </summary>
        public UnityEngine.AudioSource __Gen_Delegate_Imp103(object p0, JiangHu.eHeroSubFaction p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
translator.Push(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UnityEngine.AudioSource __gen_ret = (UnityEngine.AudioSource)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.AudioSource));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object, then two bools, with no result. The bools arrive in Lua as p1 then p2, so
        /// swapping the two push lines would silently swap their meanings on the Lua side.
        /// </summary>
        public void __Gen_Delegate_Imp104(object p0, bool p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
LuaAPI.lua_pushboolean(L, p1);
LuaAPI.lua_pushboolean(L, p2);
                
                var __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Three arbitrary objects in, one string out. Each object goes through PushAny, which
        /// picks a Lua form from its runtime type.
        /// </summary>
        public string __Gen_Delegate_Imp105(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
                
                var __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a System.Action built from the Lua function's single result, after passing it
        /// two arbitrary objects.
        /// </summary>
        public System.Action __Gen_Delegate_Imp106(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
translator.PushAny(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The conversion must happen before the settop below, because that call discards
                // the slot holding the returned Lua value.
                System.Action __gen_ret = translator.GetDelegate<System.Action>(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object and bool in, bool out. The result is read by Lua truthiness, so only nil or false
        /// give false.
        /// </summary>
        public bool __Gen_Delegate_Imp107(object p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
LuaAPI.lua_pushboolean(L, p1);
                
                var __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Four arguments and no result: three objects followed by an int pushed as a Lua integer.
        /// </summary>
        public void __Gen_Delegate_Imp108(object p0, object p1, object p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
LuaAPI.xlua_pushinteger(L, p3);
                
                // The count 4 must equal the pushes above. With a mismatch, lua_pcall would take a
                // different stack slot as the function.
                var __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// One object in, string[] out. The translator converts the result slot, and the cast
        /// follows.
        /// </summary>
        public string[] __Gen_Delegate_Imp109(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
                
                var __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string[] __gen_ret = (string[])translator.GetObject(L, errFunc + 1, typeof(string[]));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Eight arguments and no result. The Vector3 goes through the dedicated
        /// PushUnityEngineVector3 call rather than PushAny. It is the sixth argument here, followed
        /// by a bool and an object.
        /// </summary>
        public void __Gen_Delegate_Imp110(object p0, JiangHu.eHudType p1, object p2, object p3, object p4, UnityEngine.Vector3 p5, bool p6, object p7)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
translator.Push(L, p1);
translator.PushAny(L, p2);
translator.PushAny(L, p3);
translator.PushAny(L, p4);
translator.PushUnityEngineVector3(L, p5);
LuaAPI.lua_pushboolean(L, p6);
translator.PushAny(L, p7);
                
                // The count 8 must equal the number of pushes between the getref and this call, or
                // the callee and its arguments would be misaligned on the stack.
                var __gen_error = LuaAPI.lua_pcall(L, 8, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// The same eight-argument, no-result call as __Gen_Delegate_Imp110, but the sixth argument
        /// is an object and the Vector3 moves to seventh place, with no bool. Lua sees the
        /// arguments strictly in this push order.
        /// </summary>
        public void __Gen_Delegate_Imp111(object p0, JiangHu.eHudType p1, object p2, object p3, object p4, object p5, UnityEngine.Vector3 p6, object p7)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
translator.PushAny(L, p0);
translator.Push(L, p1);
translator.PushAny(L, p2);
translator.PushAny(L, p3);
translator.PushAny(L, p4);
translator.PushAny(L, p5);
translator.PushUnityEngineVector3(L, p6);
translator.PushAny(L, p7);
                
                var __gen_error = LuaAPI.lua_pcall(L, 8, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
    }
}
