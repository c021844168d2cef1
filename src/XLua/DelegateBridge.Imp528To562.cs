/*
 * Forwards C# delegate calls to one Lua function held by reference. Each method takes the
 * environment's lock, pushes an error handler, then the referenced Lua function, then its
 * arguments in parameter order onto the shared Lua stack. It runs the function in protected mode
 * and converts at most one result back to a C# value. The methods differ only in their parameter
 * lists and return types; they share the fields luaEnv, errorFuncRef and luaReference, and the
 * fixed stack layout of handler, function, arguments. A Lua error is rethrown through luaEnv, and
 * on the normal path each method resets the stack top to where it was before the handler was
 * pushed, so a call leaves the stack as it found it.
 */
using System.Collections.Generic;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the referenced Lua function with an object and an eTriggerCondition and reads one
        /// BattleEffectModel back. The stack steps here recur in every method below with only the
        /// pushes, counts and result conversion changed, so the notes on this method apply to them
        /// as well.
        /// </summary>
        public JiangHu.BattleEffectModel __Gen_Delegate_Imp528(object p0, JiangHu.eTriggerCondition p1)
        {
            // Stack slots computed from errFunc stay valid only while no other holder of
            // luaEnvLock pushes onto the same Lua state, so every push, call and read happens
            // inside the lock.
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                // Pushes the error handler and returns its stack slot. Example: with the top at 5
                // before the call, the handler goes to slot 6, so errFunc is 6, the Lua function
                // lands at 7 and the two arguments at 8 and 9.
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
// The function must be pushed before its arguments, because lua_pcall finds the function directly
// below the number of arguments it is given.
LuaDLL.Lua.lua_getref(L, luaReference);
			// The untyped object goes through PushAny while the enum uses the typed Push overload;
			// the push order is the order in which the Lua function receives its parameters.
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
                
                // The argument count 2 must equal the number of values pushed above, or Lua would
                // call the wrong slot. Asking for exactly 1 result makes Lua leave one value where
                // the function was, padding with nil when the function returns nothing and
                // dropping any extras.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                // On failure Lua leaves the handler's result on the stack, and nothing after this
                // line runs. errFunc - 1 is the stack top from before the handler was pushed.
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // In the stack example the single result sits in slot 7, which is errFunc + 1, the
                // slot the function itself occupied before the call. The explicit cast throws
                // InvalidCastException if GetObject returns an object of another type.
                JiangHu.BattleEffectModel __gen_ret = (JiangHu.BattleEffectModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.BattleEffectModel));
                // Setting the top to errFunc - 1 removes both the result and the handler, back to
                // slot 5 in the example. The converted value is already held in __gen_ret, so
                // nothing is lost.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same call shape as the method above, with an eActorType in place of the trigger
        /// condition.
        /// </summary>
        public JiangHu.BattleEffectModel __Gen_Delegate_Imp529(object p0, JiangHu.eActorType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			// The enum is pushed with the typed Push overload, as in the previous method.
			translator.Push(L, p1);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                JiangHu.BattleEffectModel __gen_ret = (JiangHu.BattleEffectModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.BattleEffectModel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes a third, integer argument, so one more value is pushed and the call count rises to
        /// 3.
        /// </summary>
        public JiangHu.BattleEffectModel __Gen_Delegate_Imp530(object p0, JiangHu.eVariType p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			// The int is pushed as a Lua integer through xlua_pushinteger rather than through the
			// translator.
			LuaDLL.Lua.xlua_pushinteger(L, p2);
			
                
                // With three arguments, the function sits at errFunc + 1 and its arguments at
                // errFunc + 2 to errFunc + 4; after the call only the one result remains at
                // errFunc + 1.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                JiangHu.BattleEffectModel __gen_ret = (JiangHu.BattleEffectModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.BattleEffectModel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public JiangHu.BattleEffectModel __Gen_Delegate_Imp531(object p0, int p1, JiangHu.eActorType p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaDLL.Lua.xlua_pushinteger(L, p1);
			translator.Push(L, p2);
			// The float is pushed as a Lua number and becomes the fourth argument, after the
			// object, the int and the enum.
			LuaDLL.Lua.lua_pushnumber(L, p3);
			
                
                // Four values are pushed above, matching the count of 4.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                JiangHu.BattleEffectModel __gen_ret = (JiangHu.BattleEffectModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.BattleEffectModel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public JiangHu.TplSkill __Gen_Delegate_Imp532(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
                
                // One object argument and one requested result; other variants change only these
                // two counts.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // The result is converted through the translator and cast to TplSkill; the cast
                // throws if the returned object is of an unrelated type.
                JiangHu.TplSkill __gen_ret = (JiangHu.TplSkill)translator.GetObject(L, errFunc + 1, typeof(JiangHu.TplSkill));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public JiangHu.TplGeneralCard __Gen_Delegate_Imp533(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // Conversion follows the same GetObject-and-cast pattern, targeting
                // TplGeneralCard.
                JiangHu.TplGeneralCard __gen_ret = (JiangHu.TplGeneralCard)translator.GetObject(L, errFunc + 1, typeof(JiangHu.TplGeneralCard));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public bool __Gen_Delegate_Imp534(object p0, JiangHu.eTimingType p1, JiangHu.eActorType p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			// Objects and enums alternate in this call, so PushAny and Push alternate in parameter
			// order.
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			translator.Push(L, p2);
			translator.PushAny(L, p3);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // lua_toboolean applies Lua truth rules: only nil and false give false. A Lua
                // function returning 0 yields true here, and one returning nothing yields false,
                // because the call pads the missing result with nil.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public JiangHu.BattleCardUICtr __Gen_Delegate_Imp535(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // The result is read from errFunc + 1 and cast to BattleCardUICtr.
                JiangHu.BattleCardUICtr __gen_ret = (JiangHu.BattleCardUICtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.BattleCardUICtr));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp536(object p0, object p1, UnityEngine.Vector3 p2, object p3, float p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			// Vector3 has its own push method on the translator and does not go through PushAny.
			translator.PushUnityEngineVector3(L, p2);
			translator.PushAny(L, p3);
			// The trailing float becomes the fifth argument, matching the count of 5 below.
			LuaDLL.Lua.lua_pushnumber(L, p4);
			
                
                // Zero results are requested, so Lua discards whatever the function returns, and
                // nothing is read before the stack reset.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public JiangHu.BattleCardUICtr __Gen_Delegate_Imp537(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			// Both parameters are plain objects, so both go through PushAny.
			translator.PushAny(L, p1);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                JiangHu.BattleCardUICtr __gen_ret = (JiangHu.BattleCardUICtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.BattleCardUICtr));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public UnityEngine.Vector3 __Gen_Delegate_Imp538(object p0, object p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			// The bool is pushed as a Lua boolean, the third argument.
			LuaDLL.Lua.lua_pushboolean(L, p2);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // Vector3 is a struct, so it is read through an out overload of translator.Get
                // rather than through GetObject and a cast.
                UnityEngine.Vector3 __gen_ret;
                translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp539(object p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			// The two vectors are pushed in parameter order, so p1 reaches Lua before p2.
			translator.PushUnityEngineVector3(L, p1);
			translator.PushUnityEngineVector3(L, p2);
			LuaDLL.Lua.lua_pushnumber(L, p3);
			
                
                // Four arguments and no result; any value the Lua function returns is dropped.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public void __Gen_Delegate_Imp540(object p0, JiangHu.eCardPageType p1, object p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			// The enum lands between two object arguments, at errFunc + 3.
			translator.Push(L, p1);
			translator.PushAny(L, p2);
			// The trailing int is pushed as a Lua integer, the fourth argument, matching the count
			// of 4.
			LuaDLL.Lua.xlua_pushinteger(L, p3);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public JiangHu.BattleCardInfoUICtr __Gen_Delegate_Imp541(object p0, object p1, int p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			LuaDLL.Lua.xlua_pushinteger(L, p2);
			// The bool comes last, as the fourth argument.
			LuaDLL.Lua.lua_pushboolean(L, p3);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // The result is cast to BattleCardInfoUICtr after conversion from errFunc + 1.
                JiangHu.BattleCardInfoUICtr __gen_ret = (JiangHu.BattleCardInfoUICtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.BattleCardInfoUICtr));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public System.Collections.Generic.List<bool> __Gen_Delegate_Imp542(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // The target type List<bool> is passed to GetObject along with the slot, and the
                // returned object is cast to that list type.
                System.Collections.Generic.List<bool> __gen_ret = (System.Collections.Generic.List<bool>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<bool>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp543(object p0, JiangHu.eCardRightType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			translator.PushAny(L, p2);
			
                
                // Three arguments and no result; the stack is reset right after a successful call.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public UnityEngine.UI.Image __Gen_Delegate_Imp544(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaDLL.Lua.xlua_pushinteger(L, p1);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // The result is cast to UnityEngine.UI.Image, and the cast throws if the converted
                // object is of another type.
                UnityEngine.UI.Image __gen_ret = (UnityEngine.UI.Image)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.UI.Image));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp545(object p0, JiangHu.eSelectCardType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			translator.PushAny(L, p2);
			
                
                // Same shape as the call with eCardRightType, here with an eSelectCardType in
                // second position.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public bool __Gen_Delegate_Imp546(JiangHu.eSelectCardType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			// The enum is the only argument, so it sits directly above the function at errFunc +
			// 2.
			translator.Push(L, p0);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // Lua truth rules decide the result: only nil and false give false, so a
                // non-boolean return such as a number counts as true.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp547(object p0, bool p1, object p2, int p3, int p4, float p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			// The bool comes second and is pushed as a Lua boolean between two object arguments.
			LuaDLL.Lua.lua_pushboolean(L, p1);
			translator.PushAny(L, p2);
			LuaDLL.Lua.xlua_pushinteger(L, p3);
			LuaDLL.Lua.xlua_pushinteger(L, p4);
			LuaDLL.Lua.lua_pushnumber(L, p5);
			
                
                // Six values are pushed above, matching the count of 6: object, bool, object, two
                // integers and a number.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public System.Collections.Generic.List<int[]> __Gen_Delegate_Imp548(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // The result is converted to List<int[]> through GetObject and cast to that type.
                System.Collections.Generic.List<int[]> __gen_ret = (System.Collections.Generic.List<int[]>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<int[]>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public int __Gen_Delegate_Imp549(object p0, JiangHu.eCardRightType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // The integer result is read from the same errFunc + 1 slot that every
                // single-result method uses.
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The ref Vector3 goes to Lua as the fourth argument and is then overwritten with the
        /// function's one return value, so the Lua side hands back the updated vector by returning
        /// it.
        /// </summary>
        public void __Gen_Delegate_Imp550(object p0, object p1, object p2, ref UnityEngine.Vector3 p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			translator.PushAny(L, p2);
			translator.PushUnityEngineVector3(L, p3);
			
                
                // One result is requested even though the method returns void, because that result
                // becomes the new value of p3.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // translator.Get writes the Lua result straight into p3. Example: the caller
                // passes (1, 2, 3) and the Lua function returns (4, 5, 6), so p3 holds (4, 5, 6)
                // afterwards; the input value is not kept.
                translator.Get(L, errFunc + 1, out p3);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public void __Gen_Delegate_Imp551(object p0, JiangHu.eMapEventEffectType p1, UnityEngine.Vector3 p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			// The vector is the third argument, after the object and the enum.
			translator.PushUnityEngineVector3(L, p2);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public void __Gen_Delegate_Imp552(object p0, JiangHu.eRobotMain p1, UnityEngine.Vector3 p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.Push(L, p1);
			// Same layout as the previous method, with an eRobotMain enum in second place.
			translator.PushUnityEngineVector3(L, p2);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public void __Gen_Delegate_Imp553(object p0, UnityEngine.Vector2 p1, UnityEngine.Vector3 p2, float p3, bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			// Vector2 has its own push method as well, used here before the Vector3 push.
			translator.PushUnityEngineVector2(L, p1);
			translator.PushUnityEngineVector3(L, p2);
			LuaDLL.Lua.lua_pushnumber(L, p3);
			LuaDLL.Lua.lua_pushboolean(L, p4);
			
                
                // Five values are pushed above, matching the count of 5.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public void __Gen_Delegate_Imp554(object p0, UnityEngine.Vector3 p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushUnityEngineVector3(L, p1);
			// The second object follows the vector, so it arrives in Lua as the third argument.
			translator.PushAny(L, p2);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public void __Gen_Delegate_Imp555(JiangHu.eMapEventEffectType p0, UnityEngine.Vector3 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			// With no leading object argument, the enum is the first argument, at errFunc + 2.
			translator.Push(L, p0);
			translator.PushUnityEngineVector3(L, p1);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public void __Gen_Delegate_Imp556(JiangHu.eRobotMain p0, UnityEngine.Vector3 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			// Two arguments, an enum then a vector, and no result; the layout matches the previous
			// method.
			translator.Push(L, p0);
			translator.PushUnityEngineVector3(L, p1);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Spreads the array over the Lua call, so each element becomes a separate Lua argument
        /// rather than one array value.
        /// </summary>
        public void __Gen_Delegate_Imp557(object[] p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
// A null array pushes nothing, so the Lua function is called with no arguments.
if (p0!=null) {
                    for(int __gen_i = 0; __gen_i < p0.Length; __gen_i++)
                    {
                        // Elements are pushed in array order, so p0[0] becomes the first Lua
                        // argument.
                        translator.PushAny(L, p0[__gen_i]);
                    }
                }
			
                
                // The argument count follows the array: three elements give lua_pcall(L, 3, 0,
                // errFunc), and a null array gives 0. The count must match the pushes above, which
                // is why the same null check appears again here.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, p0 == null ? 0 : p0.Length, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public UnityEngine.RectTransform __Gen_Delegate_Imp558(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                // The result is cast to RectTransform after conversion from errFunc + 1.
                UnityEngine.RectTransform __gen_ret = (UnityEngine.RectTransform)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.RectTransform));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp559(object p0, bool p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			// The two bools are pushed as Lua booleans in second and fourth place, with objects
			// between them.
			LuaDLL.Lua.lua_pushboolean(L, p1);
			translator.PushAny(L, p2);
			LuaDLL.Lua.lua_pushboolean(L, p3);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public void __Gen_Delegate_Imp560(object p0, object p1, JiangHu.eCardPoolType p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			translator.PushAny(L, p1);
			// The enum is the last of three arguments, so it sits at errFunc + 4.
			translator.Push(L, p2);
			
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public void __Gen_Delegate_Imp561(object p0, bool p1, object p2, UnityEngine.Vector3 p3, UnityEngine.Vector3 p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			LuaDLL.Lua.lua_pushboolean(L, p1);
			translator.PushAny(L, p2);
			// The two vectors are pushed in parameter order, so p3 reaches Lua before p4.
			translator.PushUnityEngineVector3(L, p3);
			translator.PushUnityEngineVector3(L, p4);
			
                
                // Five values are pushed above, matching the count of 5.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
        public void __Gen_Delegate_Imp562(object p0, int p1, bool p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
LuaDLL.Lua.lua_getref(L, luaReference);
			translator.PushAny(L, p0);
			// The int is pushed as a Lua integer, followed by two booleans in parameter order.
			LuaDLL.Lua.xlua_pushinteger(L, p1);
			LuaDLL.Lua.lua_pushboolean(L, p2);
			LuaDLL.Lua.lua_pushboolean(L, p3);
			
                
                // Four arguments and no result; the final stack reset leaves the stack as it was
                // before this method ran.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                
            }
        }
        
    }
}
