/*
 * These bridge methods let a C# delegate call the Lua function held in luaReference. Each one
 * locks the environment, pushes the error handler and the function, pushes the arguments and runs
 * lua_pcall. It then turns a Lua error into a C# exception, reads the single result if there is
 * one, and resets the stack. errFunc, the handler's stack index, anchors every step: the function
 * sits at errFunc + 1, so the result lands there after the call, and lua_settop(L, errFunc - 1)
 * restores the height the stack had before. The methods differ only in parameter types, which pick
 * the push call, and in return type, which picks the read call.
 */
namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with one argument and takes no results. The other methods repeat
        /// these steps, so any change to the stack handling here must be repeated in each of them.
        /// </summary>
        public  void __Gen_Delegate_Imp7(object p0)
        {
            // The lock serializes use of the one Lua state. The stack indices below stay valid
            // only if no other thread pushes in between.
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                // Worked example: if the stack holds 2 values, the handler is pushed at 3 and
                // errFunc is 3. The function then goes to 4 and p0 to 5.
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                // PushAny chooses the Lua representation from the object's runtime type. Every
                // object parameter in this class is pushed this way.
                translator.PushAny(L, p0);

                // Pops the function and its one argument, asks for zero results and routes any
                // runtime error through the handler at errFunc.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc );
                // The throw skips the lua_settop below, which is why the height to restore is
                // passed on as errFunc - 1.
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // In the example this is lua_settop(L, 2), which drops the handler and leaves the
                // caller's stack as it was.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Same steps with two object arguments. lua_pcall must be told 2, matching the pushes, or
        /// it would take the function from the wrong slot.
        /// </summary>
        public  void __Gen_Delegate_Imp8(object p0,object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// One object argument and a string result.
        /// </summary>
        public  string __Gen_Delegate_Imp9(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                // With nresults set to 1, Lua pads a missing return with nil or drops extra
                // returns, so exactly one value sits at errFunc + 1.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The result must be read before lua_settop pops it. With errFunc at 3 the value
                // sits at 4, where the function was.
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Two object arguments and a string result. The result slot is still errFunc + 1, because
        /// pcall removes the arguments along with the function.
        /// </summary>
        public  string __Gen_Delegate_Imp32(object p0,object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One object argument and one int argument, with no results.
        /// </summary>
        public  void __Gen_Delegate_Imp40(object p0,int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                // The int is pushed with xlua_pushinteger, so Lua receives an integer rather than
                // an object pushed through PushAny.
                LuaDLL.Lua.xlua_pushinteger(L, p1);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// One object argument. The single result is read as an int with xlua_tointeger.
        /// </summary>
        public  int __Gen_Delegate_Imp59(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One object argument and a List&lt;int&gt; result.
        /// </summary>
        public  System.Collections.Generic.List<int> __Gen_Delegate_Imp65(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // GetObject converts the Lua value at errFunc + 1 toward the requested type, and
                // the cast fixes the static type. A null passes through as null, and an object of
                // another type throws InvalidCastException.
                System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One object argument and a long result.
        /// </summary>
        public  long __Gen_Delegate_Imp239(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_toint64 reads the result as a 64-bit value, which the int readers elsewhere
                // in this class would not hold.
                long __gen_ret = LuaDLL.Lua.lua_toint64(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One object argument and an eHurtType result.
        /// </summary>
        public  JiangHu.eHurtType __Gen_Delegate_Imp432(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Enum results are read through translator.Get into an out variable, not cast from
                // GetObject.
                JiangHu.eHurtType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Two object arguments then an eActorType, with no results.
        /// </summary>
        public  void __Gen_Delegate_Imp437(object p0,object p1,JiangHu.eActorType p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                // Enum parameters use translator.Push, while object parameters go through PushAny.
                // The three pushes match the argument count of 3 given to lua_pcall.
                translator.Push(L, p2);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// One object argument and an eCardRightType, returning a bool.
        /// </summary>
        public  bool __Gen_Delegate_Imp439(object p0,JiangHu.eCardRightType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_toboolean follows Lua truthiness: only nil and false read as false, so any
                // other returned value, 0 included, reads as true.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Two object arguments and a List&lt;JsonCardModel&gt; result, read with GetObject and a
        /// cast as for the List&lt;int&gt; reader.
        /// </summary>
        public  System.Collections.Generic.List<JiangHu.JsonCardModel> __Gen_Delegate_Imp440(object p0,object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.JsonCardModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonCardModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonCardModel>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One object argument and a BattleEffectModel result.
        /// </summary>
        public  JiangHu.BattleEffectModel __Gen_Delegate_Imp441(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // A null from GetObject passes through the cast as null, so callers may receive
                // null.
                JiangHu.BattleEffectModel __gen_ret = (JiangHu.BattleEffectModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.BattleEffectModel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// This is the only method here whose sole argument is an int, pushed with
        /// xlua_pushinteger. translator is still fetched because the DealCardPower result is read
        /// through GetObject.
        /// </summary>
        public  JiangHu.DealCardPower __Gen_Delegate_Imp448(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.DealCardPower __gen_ret = (JiangHu.DealCardPower)translator.GetObject(L, errFunc + 1, typeof(JiangHu.DealCardPower));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Two objects then an eCardRightType, in the order the Lua function receives them. The int
        /// result comes back through xlua_tointeger.
        /// </summary>
        public  int __Gen_Delegate_Imp449(object p0,object p1,JiangHu.eCardRightType p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.Push(L, p2);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Two object arguments and a List&lt;string&gt; result.
        /// </summary>
        public  System.Collections.Generic.List<string> __Gen_Delegate_Imp450(object p0,object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Read before the settop that follows, like every other result in this class.
                System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<string>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Four arguments and no results. PushAny or Push is picked per parameter type.
        /// </summary>
        public  void __Gen_Delegate_Imp451(object p0,JiangHu.eHurtType p1,object p2,JiangHu.eActorType p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                // The order of the pushes is the parameter order Lua sees, so swapping two of
                // these lines swaps the arguments.
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                translator.Push(L, p3);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }

        /// <summary>
        /// Four arguments including a bool, returning an int.
        /// </summary>
        public  int __Gen_Delegate_Imp452(object p0,JiangHu.eHurtType p1,bool p2,JiangHu.eActorType p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                // The bool goes through lua_pushboolean, so Lua sees a plain true or false.
                LuaDLL.Lua.lua_pushboolean(L, p2);
                translator.Push(L, p3);

                // Four arguments and one result, so the result again lands at errFunc + 1.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Three arguments, with an eHurtType both passed in and returned.
        /// </summary>
        public  JiangHu.eHurtType __Gen_Delegate_Imp453(object p0,JiangHu.eHurtType p1,bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Read with translator.Get, like the other enum results.
                JiangHu.eHurtType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One object argument and an eCardDescType result, read through translator.Get.
        /// </summary>
        public  JiangHu.eCardDescType __Gen_Delegate_Imp454(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.eCardDescType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One object argument and an eVariType result, read through translator.Get.
        /// </summary>
        public  JiangHu.eVariType __Gen_Delegate_Imp455(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.eVariType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One object argument and a Dictionary&lt;int, JsonItemModel&gt; result, read with
        /// GetObject and a cast.
        /// </summary>
        public  System.Collections.Generic.Dictionary<int, JiangHu.JsonItemModel> __Gen_Delegate_Imp579(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.Dictionary<int, JiangHu.JsonItemModel> __gen_ret = (System.Collections.Generic.Dictionary<int, JiangHu.JsonItemModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<int, JiangHu.JsonItemModel>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One object argument and a List&lt;JsonMapModel&gt; result.
        /// </summary>
        public  System.Collections.Generic.List<JiangHu.JsonMapModel> __Gen_Delegate_Imp580(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.JsonMapModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonMapModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonMapModel>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// Returns a JsonArenaInfoModel, the same model type RobotSportsUICtr keeps in info.
        /// </summary>
        public  JiangHu.JsonArenaInfoModel __Gen_Delegate_Imp725(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.JsonArenaInfoModel __gen_ret = (JiangHu.JsonArenaInfoModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonArenaInfoModel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One object argument and a Dictionary&lt;int, JsonWeaponModel&gt; result.
        /// </summary>
        public  System.Collections.Generic.Dictionary<int, JiangHu.JsonWeaponModel> __Gen_Delegate_Imp728(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.Dictionary<int, JiangHu.JsonWeaponModel> __gen_ret = (System.Collections.Generic.Dictionary<int, JiangHu.JsonWeaponModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<int, JiangHu.JsonWeaponModel>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }

        /// <summary>
        /// One object argument and a nested List&lt;List&lt;int&gt;&gt; result.
        /// </summary>
        public  System.Collections.Generic.List<System.Collections.Generic.List<int>> __Gen_Delegate_Imp750(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);

                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The requested type is the nested list type itself, and the cast needs the result
                // to be exactly that type.
                System.Collections.Generic.List<System.Collections.Generic.List<int>> __gen_ret = (System.Collections.Generic.List<System.Collections.Generic.List<int>>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<System.Collections.Generic.List<int>>));
                // As in every method here, this restores the pre-call height on the success path.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
    }
}
