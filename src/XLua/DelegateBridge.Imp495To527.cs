/*
 * Each public method here calls a single Lua function, the one held in luaReference, on behalf of
 * a C# delegate with a fixed signature, and returns the Lua result converted to that signature's
 * return type. Every method follows the same sequence under luaEnv.luaEnvLock. It pushes the error
 * handler from errorFuncRef, then the function, then each argument in parameter order. It runs
 * lua_pcall, reads the one result if there is one, and then resets the stack to the height it had
 * on entry. The methods share luaEnv, its raw state rawL and its translator, so they rely on the
 * lock to keep their pushes and pops from interleaving on the single Lua stack. Object arguments
 * go through translator.PushAny, enum arguments through translator.Push, and int, float and bool
 * arguments through the direct LuaDLL push calls.
 */
using XLua;
using System.Collections.Generic;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Passes an object and an eCardPoolType to the Lua function and casts its one result to
        /// Queue&lt;JsonCardModel&gt;. Because the conversion ends in an explicit reference cast, a
        /// non-null object of another type raises InvalidCastException here rather than in the
        /// caller.
        /// </summary>
        public System.Collections.Generic.Queue<JiangHu.JsonCardModel> __Gen_Delegate_Imp495(object p0, JiangHu.eCardPoolType p1)
        {
            // Every step below touches the shared Lua stack, so the lock must cover everything
            // from the first push to the final settop. Without it, a second thread could push
            // between this call's arguments and lua_pcall would take the wrong values.
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                // The handler goes on the stack first, and errFunc is its stack index; all later
                // positions are computed from it. For example, if the stack held 5 slots on entry,
                // the handler sits at 6 (errFunc), the function at 7 and the two arguments at 8
                // and 9.
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                // The function must sit directly above the handler and below its arguments,
                // because lua_pcall finds the function by counting nargs slots down from the top.
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                // The argument order seen by Lua is exactly the push order, p0 first; swapping
                // these two lines would swap the Lua parameters.
                translator.PushAny(_thread, p0);
                translator.Push(_thread, p1);
                
                // The call takes 2 arguments and 1 result, so Lua adjusts the results to exactly
                // one slot: it pads with nil if the function returns nothing and drops any extras.
                // The function and its arguments are popped, and the result takes the function's
                // old slot. In the example above, the result ends up at 7, which is errFunc + 1.
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                // On a non-zero status, errFunc - 1 is passed along. That is the stack height
                // before the handler was pushed, 5 in the example.
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The result has to be read before the settop below, because settop discards the
                // slot at errFunc + 1.
                System.Collections.Generic.Queue<JiangHu.JsonCardModel> __gen_ret = (System.Collections.Generic.Queue<JiangHu.JsonCardModel>)translator.GetObject(_thread, errFunc + 1, typeof(System.Collections.Generic.Queue<JiangHu.JsonCardModel>));
                // Truncating to errFunc - 1 removes both the handler and the result, so the stack
                // is left exactly as tall as on entry. If this line were skipped, every call would
                // leave two slots behind.
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object and a float and reads a bool. The float is pushed with lua_pushnumber,
        /// so Lua receives it as a number.
        /// </summary>
        public bool __Gen_Delegate_Imp496(object p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                LuaDLL.Lua.lua_pushnumber(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_toboolean follows Lua truth rules: only nil and false read as false. A
                // numeric 0 or an empty string reads as true. If the function returns nothing, the
                // padded nil makes this false.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(_thread, errFunc + 1);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes only the object argument and returns a UnityEngine.Vector2.
        /// </summary>
        public UnityEngine.Vector2 __Gen_Delegate_Imp497(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                
                // Even with a single argument, the result still lands at errFunc + 1, because
                // lua_pcall always puts results where the function was, whatever the argument
                // count.
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 1, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Vector2 is a struct, so the value is read through the translator's out-parameter
                // Get rather than through GetObject and a cast.
                UnityEngine.Vector2 __gen_ret;translator.Get(_thread, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes two objects, an eHeroFaction and an int, and returns nothing.
        /// </summary>
        public void __Gen_Delegate_Imp498(object p0, object p1, JiangHu.eHeroFaction p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.PushAny(_thread, p1);
                translator.Push(_thread, p2);
                // The int is pushed with xlua_pushinteger rather than lua_pushnumber, so the Lua
                // side receives an integer value, not a float.
                LuaDLL.Lua.xlua_pushinteger(_thread, p3);
                
                // With nresults 0, nothing is left above the handler after the call. For example,
                // with an entry height of 5: handler at 6, function at 7, arguments at 8 to 11;
                // after lua_pcall the top is 6.
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 4, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                // In a void variant, this settop only has the handler left to remove.
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Four arguments with a bool in second position, and no result. nargs 4 below must equal
        /// the number of values pushed after the function.
        /// </summary>
        public void __Gen_Delegate_Imp499(object p0, bool p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                // The bool is pushed as a Lua boolean, not as a number, so Lua code testing it
                // sees true or false.
                LuaDLL.Lua.lua_pushboolean(_thread, p1);
                translator.PushAny(_thread, p2);
                translator.PushAny(_thread, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 4, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Two object arguments; the single result is cast to BattleEndModel.
        /// </summary>
        public JiangHu.BattleEndModel __Gen_Delegate_Imp500(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.PushAny(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Only the slot at errFunc + 1 is read. Any further values the Lua function tried
                // to return were already dropped by the nresults of 1.
                JiangHu.BattleEndModel __gen_ret = (JiangHu.BattleEndModel)translator.GetObject(_thread, errFunc + 1, typeof(JiangHu.BattleEndModel));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same return type as the method above, but the second argument is an int pushed as a Lua
        /// integer.
        /// </summary>
        public JiangHu.BattleEndModel __Gen_Delegate_Imp501(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                LuaDLL.Lua.xlua_pushinteger(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.BattleEndModel __gen_ret = (JiangHu.BattleEndModel)translator.GetObject(_thread, errFunc + 1, typeof(JiangHu.BattleEndModel));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments; the result is converted through GetObject with BattleInitData as
        /// the requested type, then cast.
        /// </summary>
        public JiangHu.BattleInitData __Gen_Delegate_Imp502(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.PushAny(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.BattleInitData __gen_ret = (JiangHu.BattleInitData)translator.GetObject(_thread, errFunc + 1, typeof(JiangHu.BattleInitData));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an object, two enums and an int, and expects no result. The enums go through
        /// translator.Push, so their Lua form is decided by the translator, not by these lines.
        /// </summary>
        public void __Gen_Delegate_Imp503(object p0, JiangHu.eActorType p1, JiangHu.eBattleResoultType p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.Push(_thread, p1);
                translator.Push(_thread, p2);
                LuaDLL.Lua.xlua_pushinteger(_thread, p3);
                
                // nargs 4 here counts p0 to p3, all pushed above the function at errFunc + 1.
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 4, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes the same first three arguments as the method above but returns an int instead of
        /// taking one.
        /// </summary>
        public int __Gen_Delegate_Imp504(object p0, JiangHu.eActorType p1, JiangHu.eBattleResoultType p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.Push(_thread, p1);
                translator.Push(_thread, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 3, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The integer result is read with xlua_tointeger from the single result slot.
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(_thread, errFunc + 1);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument; the result is requested as a nested Dictionary keyed by eActorType
        /// with eBattleResoultType-to-int inner maps.
        /// </summary>
        public System.Collections.Generic.Dictionary<JiangHu.eActorType, System.Collections.Generic.Dictionary<JiangHu.eBattleResoultType, int>> __Gen_Delegate_Imp505(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 1, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The requested type and the cast type are the same, so a conversion that yields a
                // different object type fails at this cast.
                System.Collections.Generic.Dictionary<JiangHu.eActorType, System.Collections.Generic.Dictionary<JiangHu.eBattleResoultType, int>> __gen_ret = (System.Collections.Generic.Dictionary<JiangHu.eActorType, System.Collections.Generic.Dictionary<JiangHu.eBattleResoultType, int>>)translator.GetObject(_thread, errFunc + 1, typeof(System.Collections.Generic.Dictionary<JiangHu.eActorType, System.Collections.Generic.Dictionary<JiangHu.eBattleResoultType, int>>));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object plus eHurtType, no result; the stack returns to its entry height after the
        /// settop.
        /// </summary>
        public void __Gen_Delegate_Imp506(object p0, JiangHu.eHurtType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.Push(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Object plus eBuffTriggerType, no result. Apart from the enum type, the body matches the
        /// method above.
        /// </summary>
        public void __Gen_Delegate_Imp507(object p0, JiangHu.eBuffTriggerType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.Push(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Same arguments as the method above, but one result is kept and read as a bool.
        /// </summary>
        public bool __Gen_Delegate_Imp508(object p0, JiangHu.eBuffTriggerType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.Push(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                // A missing return value reads as false here, because the nresults of 1 pads it
                // with nil.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(_thread, errFunc + 1);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments; the result is cast to JsonCardModel.
        /// </summary>
        public JiangHu.JsonCardModel __Gen_Delegate_Imp509(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.PushAny(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.JsonCardModel __gen_ret = (JiangHu.JsonCardModel)translator.GetObject(_thread, errFunc + 1, typeof(JiangHu.JsonCardModel));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments; the result is cast to List&lt;CardModel&gt;.
        /// </summary>
        public System.Collections.Generic.List<JiangHu.CardModel> __Gen_Delegate_Imp510(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.PushAny(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.CardModel> __gen_ret = (System.Collections.Generic.List<JiangHu.CardModel>)translator.GetObject(_thread, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.CardModel>));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object and an int; the result is cast to CardModel.
        /// </summary>
        public JiangHu.CardModel __Gen_Delegate_Imp511(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                LuaDLL.Lua.xlua_pushinteger(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.CardModel __gen_ret = (JiangHu.CardModel)translator.GetObject(_thread, errFunc + 1, typeof(JiangHu.CardModel));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object, an int and another object, in that order; the result is read as an int.
        /// </summary>
        public int __Gen_Delegate_Imp512(object p0, int p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                LuaDLL.Lua.xlua_pushinteger(_thread, p1);
                translator.PushAny(_thread, p2);
                
                // Three arguments sit above the function at errFunc + 1, so they occupy errFunc +
                // 2 to errFunc + 4 until lua_pcall pops them.
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 3, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(_thread, errFunc + 1);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Six arguments of mixed kinds; the result is cast to List&lt;int&gt;. Each primitive uses
        /// its own push call: integers via xlua_pushinteger, the bool via lua_pushboolean, the
        /// float via lua_pushnumber.
        /// </summary>
        public System.Collections.Generic.List<int> __Gen_Delegate_Imp513(object p0, int p1, bool p2, object p3, int p4, float p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                LuaDLL.Lua.xlua_pushinteger(_thread, p1);
                LuaDLL.Lua.lua_pushboolean(_thread, p2);
                translator.PushAny(_thread, p3);
                LuaDLL.Lua.xlua_pushinteger(_thread, p4);
                LuaDLL.Lua.lua_pushnumber(_thread, p5);
                
                // With six arguments, the function sits at errFunc + 1 and the arguments at
                // errFunc + 2 to errFunc + 7. nargs must stay 6, or lua_pcall would treat an
                // argument slot as the function.
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 6, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(_thread, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object, an int and an object; the result is cast to List&lt;int&gt;, as in the method
        /// above but with fewer inputs.
        /// </summary>
        public System.Collections.Generic.List<int> __Gen_Delegate_Imp514(object p0, int p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                LuaDLL.Lua.xlua_pushinteger(_thread, p1);
                translator.PushAny(_thread, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 3, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(_thread, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Five arguments (object, bool, object, int, float); the result is read as an int with
        /// xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp515(object p0, bool p1, object p2, int p3, float p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                LuaDLL.Lua.lua_pushboolean(_thread, p1);
                translator.PushAny(_thread, p2);
                LuaDLL.Lua.xlua_pushinteger(_thread, p3);
                LuaDLL.Lua.lua_pushnumber(_thread, p4);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 5, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(_thread, errFunc + 1);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Five arguments, with two leading objects before the bool; the int result is read the
        /// same way as in the method above.
        /// </summary>
        public int __Gen_Delegate_Imp516(object p0, object p1, bool p2, object p3, float p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.PushAny(_thread, p1);
                LuaDLL.Lua.lua_pushboolean(_thread, p2);
                translator.PushAny(_thread, p3);
                LuaDLL.Lua.lua_pushnumber(_thread, p4);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 5, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(_thread, errFunc + 1);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Five arguments (object, bool, two objects, float); the result is cast to
        /// List&lt;int&gt;.
        /// </summary>
        public System.Collections.Generic.List<int> __Gen_Delegate_Imp517(object p0, bool p1, object p2, object p3, float p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                LuaDLL.Lua.lua_pushboolean(_thread, p1);
                translator.PushAny(_thread, p2);
                translator.PushAny(_thread, p3);
                LuaDLL.Lua.lua_pushnumber(_thread, p4);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 5, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(_thread, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three objects followed by a float; nargs 4 matches these pushes.
        /// </summary>
        public System.Collections.Generic.List<int> __Gen_Delegate_Imp518(object p0, object p1, object p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.PushAny(_thread, p1);
                translator.PushAny(_thread, p2);
                LuaDLL.Lua.lua_pushnumber(_thread, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 4, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(_thread, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three object arguments; the result is cast to List&lt;int&gt;.
        /// </summary>
        public System.Collections.Generic.List<int> __Gen_Delegate_Imp519(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.PushAny(_thread, p1);
                translator.PushAny(_thread, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 3, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(_thread, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments; the result is cast to a Dictionary mapping eThreeQuationType to
        /// List&lt;int&gt;.
        /// </summary>
        public System.Collections.Generic.Dictionary<JiangHu.eThreeQuationType, System.Collections.Generic.List<int>> __Gen_Delegate_Imp520(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.PushAny(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.Dictionary<JiangHu.eThreeQuationType, System.Collections.Generic.List<int>> __gen_ret = (System.Collections.Generic.Dictionary<JiangHu.eThreeQuationType, System.Collections.Generic.List<int>>)translator.GetObject(_thread, errFunc + 1, typeof(System.Collections.Generic.Dictionary<JiangHu.eThreeQuationType, System.Collections.Generic.List<int>>));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object, an eCardSpeicalType and a bool, with no result; nargs 3 and nresults 0.
        /// </summary>
        public void __Gen_Delegate_Imp521(object p0, JiangHu.eCardSpeicalType p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.Push(_thread, p1);
                LuaDLL.Lua.lua_pushboolean(_thread, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 3, 0, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
            }
        }
        
        /// <summary>
        /// An object and an eCardSpeicalType; the result is read with Lua truth rules, so only nil
        /// or false gives false.
        /// </summary>
        public bool __Gen_Delegate_Imp522(object p0, JiangHu.eCardSpeicalType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.Push(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(_thread, errFunc + 1);
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument; the result is cast to List&lt;eCardSpecialPower&gt;.
        /// </summary>
        public System.Collections.Generic.List<JiangHu.eCardSpecialPower> __Gen_Delegate_Imp523(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 1, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.eCardSpecialPower> __gen_ret = (System.Collections.Generic.List<JiangHu.eCardSpecialPower>)translator.GetObject(_thread, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.eCardSpecialPower>));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments; the result is cast to List&lt;BattleEffectModel&gt;.
        /// </summary>
        public System.Collections.Generic.List<JiangHu.BattleEffectModel> __Gen_Delegate_Imp524(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.PushAny(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.BattleEffectModel> __gen_ret = (System.Collections.Generic.List<JiangHu.BattleEffectModel>)translator.GetObject(_thread, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.BattleEffectModel>));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same return type as the method above, but with only the object argument; nargs drops to
        /// 1 accordingly.
        /// </summary>
        public System.Collections.Generic.List<JiangHu.BattleEffectModel> __Gen_Delegate_Imp525(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 1, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.BattleEffectModel> __gen_ret = (System.Collections.Generic.List<JiangHu.BattleEffectModel>)translator.GetObject(_thread, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.BattleEffectModel>));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object and an eCardSpecialPower; the single result is cast to BattleEffectModel.
        /// </summary>
        public JiangHu.BattleEffectModel __Gen_Delegate_Imp526(object p0, JiangHu.eCardSpecialPower p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                translator.Push(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.BattleEffectModel __gen_ret = (JiangHu.BattleEffectModel)translator.GetObject(_thread, errFunc + 1, typeof(JiangHu.BattleEffectModel));
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object and a bool; the result is an eVariType enum value.
        /// </summary>
        public JiangHu.eVariType __Gen_Delegate_Imp527(object p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var _thread = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(_thread, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(_thread, luaReference);
                translator.PushAny(_thread, p0);
                LuaDLL.Lua.lua_pushboolean(_thread, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(_thread, 2, 1, errFunc);
                if(__gen_error != 0) luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The enum result is read through the out-parameter Get, like the Vector2 method
                // above, with no cast.
                JiangHu.eVariType __gen_ret;translator.Get(_thread, errFunc + 1, out __gen_ret);
                // As in every method here, the stack is truncated only after the result has been
                // copied into a C# local.
                LuaDLL.Lua.lua_settop(_thread, errFunc - 1);
                return __gen_ret;
            }
        }
    }
}
