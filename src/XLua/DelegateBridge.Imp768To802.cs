/*
 * Each method forwards a call from C# to one Lua function held by this bridge and, when it
 * declares a return type, converts that function's single Lua result back to C#. All of them run
 * one sequence while holding luaEnv.luaEnvLock. They push the error handler from errorFuncRef,
 * push the function from luaReference, push the arguments p0 onward in order with the push call
 * that fits each parameter type, run lua_pcall, and reset the stack. They all use the Lua state
 * luaEnv.rawL, so the lock and the final lua_settop stop one call from leaving stack slots behind
 * for the next. A nonzero lua_pcall status is handed to luaEnv.ThrowExceptionFromError instead of
 * being returned.
 */
using System;
using System.Collections.Generic;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        
        /// <summary>
        /// Calls the referenced Lua function with four arguments and takes no result. The object
        /// goes through PushAny, the bool through lua_pushboolean, the eHeroMaiType value through
        /// the translator's Push and the int through xlua_pushinteger. The order matters because
        /// Lua sees arguments only by position.
        /// </summary>
        public void __Gen_Delegate_Imp768(System.Object p0, System.Boolean  p1, JiangHu.eHeroMaiType p2, System.Int32  p3)
        {
            
            // The lock covers the whole push, call and cleanup, so no other code that locks
            // luaEnvLock can push onto rawL between these steps and shift the stack indices worked
            // out from errFunc.
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                // errFunc is the absolute stack index of the error handler just pushed. Example:
                // with 3 slots already in use, the handler lands at 4, the Lua function at 5 and
                // the four arguments at 6 to 9.
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                // The function must sit directly below its arguments, so it is pushed after the
                // handler and before any argument; reordering these pushes would make lua_pcall
                // call the wrong value.
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushboolean(L, p1);
                translator.Push(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                
                // The first count (4) must equal the number of values pushed after the function.
                // The second (0) tells Lua to discard anything the function returns, and errFunc
                // names the handler that runs on failure.
                int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                // A nonzero status means the Lua function raised an error. errFunc - 1 is passed
                // because it is the stack height to restore, and the lua_settop below is not
                // reached if that call throws.
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Setting the top to errFunc - 1 removes the handler and anything left above it;
                // in the example the stack goes back from 4 slots to the original 3.
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Same sequence with five arguments, an object, an eHeroMaiType value, an int and two more
        /// objects. The pcall count of 5 has to stay in step with the five pushes if a parameter is
        /// added or removed.
        /// </summary>
        public void __Gen_Delegate_Imp769(System.Object p0, JiangHu.eHeroMaiType p1, System.Int32  p2, System.Object p3, System.Object p4)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                
                // With a handler at 4, the function sits at 5 and the five arguments at 6 through
                // 10; a successful call pops all six, leaving the handler on top.
                int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Two-argument form with no result: the object and then the QUIName_Game value, which Lua
        /// receives as its first and second parameters.
        /// </summary>
        public void __Gen_Delegate_Imp770(System.Object p0, JiangHu.QUIName_Game p1)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Returns the Lua function's single result as a QButton. Because lua_pcall is asked for
        /// exactly one result, Lua pads a missing return with nil, so after a successful call the
        /// value to read always sits at errFunc + 1, the slot the function itself occupied.
        /// </summary>
        public JiangHu.QButton __Gen_Delegate_Imp771(System.Object p0, System.Int32  p1)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                // With 2 arguments and 1 result: if the handler is at 4, the function at 5 and the
                // arguments at 6 and 7 are replaced by one result at 5.
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The result is read before lua_settop because the reset discards it. The cast
                // throws InvalidCastException if GetObject hands back a non-null object of another
                // type.
                JiangHu.QButton __gen_ret = (JiangHu.QButton)translator.GetObject(L, errFunc + 1, typeof(JiangHu.QButton));
                // Resetting after the read also removes the result slot, so nothing from this call
                // stays on rawL.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Four arguments with two booleans in the middle. Each bool is pushed as a Lua boolean,
        /// not a number, so Lua code testing it sees true or false.
        /// </summary>
        public void __Gen_Delegate_Imp772(System.Object p0, System.Boolean  p1, System.Boolean  p2, System.Object p3)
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
                translator.PushAny(L, p3);
                
                int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Differs from Imp769 only in its last parameter, an int pushed with xlua_pushinteger
        /// instead of an object passed through PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp773(System.Object p0, JiangHu.eHeroMaiType p1, System.Int32  p2, System.Object p3, System.Int32  p4)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                
                int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Four arguments in, one JsonItemModel out. Objects and ints alternate, and each push call
        /// follows its parameter's type.
        /// </summary>
        public JiangHu.JsonItemModel __Gen_Delegate_Imp774(System.Object p0, System.Int32  p1, System.Object p2, System.Int32  p3)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                
                int __gen_error = LuaAPI.lua_pcall(L, 4, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.JsonItemModel __gen_ret = (JiangHu.JsonItemModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonItemModel));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same shape as Imp768 except that the second argument is an int rather than a bool, so it
        /// uses xlua_pushinteger.
        /// </summary>
        public void __Gen_Delegate_Imp775(System.Object p0, System.Int32  p1, JiangHu.eHeroMaiType p2, System.Int32  p3)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                translator.Push(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                
                int __gen_error = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Takes no object argument, only an int, an eHeroMaiType value and an int. It returns a
        /// string read with lua_tostring from the single result slot.
        /// </summary>
        public System.String __Gen_Delegate_Imp776(System.Int32  p0, JiangHu.eHeroMaiType p1, System.Int32  p2)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                translator.Push(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                // Asking for one result guarantees a slot at errFunc + 1 even when the Lua
                // function returns nothing; in that case the slot holds nil.
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.String __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Both arguments are plain ints, so the translator is never fetched and only the raw push
        /// calls are needed.
        /// </summary>
        public void __Gen_Delegate_Imp777(System.Int32  p0, System.Int32  p1)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Five arguments, an object, three ints and a trailing bool, matching a pcall count of 5
        /// and no result.
        /// </summary>
        public void __Gen_Delegate_Imp778(System.Object p0, System.Int32  p1, System.Int32  p2, System.Int32  p3, System.Boolean  p4)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                LuaAPI.xlua_pushinteger(L, p3);
                LuaAPI.lua_pushboolean(L, p4);
                
                int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Two objects and a GameShiBeiUICtr.eShiBeiType value. That third value goes through the
        /// translator's Push rather than PushAny, as the JiangHu-typed parameters of the other
        /// methods do.
        /// </summary>
        public void __Gen_Delegate_Imp779(System.Object p0, System.Object p1, JiangHu.GameShiBeiUICtr.eShiBeiType p2)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.Push(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Same layout as Imp779, with an eCardFaction value in third place.
        /// </summary>
        public void __Gen_Delegate_Imp780(System.Object p0, System.Object p1, JiangHu.eCardFaction p2)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.Push(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// One int in, a List of JsonCardModel out. GetObject is given the exact list type, and the
        /// object it returns is cast to that type.
        /// </summary>
        public System.Collections.Generic.List<JiangHu.JsonCardModel> __Gen_Delegate_Imp781(System.Int32  p0)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                // One int argument and one result: the function at errFunc + 1 and its argument at
                // errFunc + 2 give way to the single result at errFunc + 1.
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.JsonCardModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonCardModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonCardModel>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same result handling as Imp781, but the one argument is an eCardFaction value pushed
        /// with the translator's Push instead of an int.
        /// </summary>
        public System.Collections.Generic.List<JiangHu.JsonCardModel> __Gen_Delegate_Imp782(JiangHu.eCardFaction p0)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.JsonCardModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonCardModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonCardModel>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns the Lua result as a bool through lua_toboolean. Under Lua's truth rules only nil
        /// and false read as false, so a returned 0 reads as true and a function that returns
        /// nothing gives false.
        /// </summary>
        public System.Boolean __Gen_Delegate_Imp783(System.Object p0, System.Object p1, System.Int32  p2)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaAPI.xlua_pushinteger(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Boolean __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object and an eThreeQuationType value in, a string out, read from the result slot
        /// before the stack reset.
        /// </summary>
        public System.String __Gen_Delegate_Imp784(System.Object p0, JiangHu.eThreeQuationType p1)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.String __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same as Imp784, with an eHeroFaction value as the second argument.
        /// </summary>
        public System.String __Gen_Delegate_Imp785(System.Object p0, JiangHu.eHeroFaction p1)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.String __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes no arguments, so lua_pcall is given a count of 0 and the function is the only
        /// value above the handler.
        /// </summary>
        public System.Collections.Generic.List<System.Int32 > __Gen_Delegate_Imp786()
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                // Example: with the handler at 4, the function at 5 is replaced by its one result
                // at 5, which GetObject reads as a List of Int32.
                int __gen_error = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<System.Int32 > __gen_ret = (System.Collections.Generic.List<System.Int32 >)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<System.Int32 >));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Five arguments, one of them a double pushed with lua_pushnumber, which passes it as a
        /// Lua number rather than through the integer push used for p1 and p4.
        /// </summary>
        public void __Gen_Delegate_Imp787(System.Object p0, System.Int32  p1, System.Object p2, System.Double  p3, System.Int32  p4)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                LuaAPI.lua_pushnumber(L, p3);
                LuaAPI.xlua_pushinteger(L, p4);
                
                int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// The Int64 argument uses lua_pushint64 rather than xlua_pushinteger, which the Int32
        /// parameters in these methods use.
        /// </summary>
        public void __Gen_Delegate_Imp788(System.Object p0, System.Int64  p1)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushint64(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// Same layout as Imp779 and Imp780, with an eShopType value third.
        /// </summary>
        public void __Gen_Delegate_Imp789(System.Object p0, System.Object p1, JiangHu.eShopType p2)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.Push(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// One object in, a JsonMissonModel out. The error check comes before the read, so a failed
        /// call never reaches the GetObject line.
        /// </summary>
        public JiangHu.JsonMissonModel __Gen_Delegate_Imp790(System.Object p0)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.JsonMissonModel __gen_ret = (JiangHu.JsonMissonModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonMissonModel));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three objects and two UnityEngine.Color values. Each Color goes through
        /// PushUnityEngineColor, the translator's call for that struct, instead of PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp791(System.Object p0, System.Object p1, System.Object p2, UnityEngine.Color p3, UnityEngine.Color p4)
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
                // The Color values are pushed after the three objects, so Lua receives them as its
                // fourth and fifth parameters.
                translator.PushUnityEngineColor(L, p3);
                translator.PushUnityEngineColor(L, p4);
                
                int __gen_error = LuaAPI.lua_pcall(L, 5, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// All arguments and the result are primitive, so no translator is fetched. The Int32
        /// result is read with xlua_tointeger from errFunc + 1 before the reset.
        /// </summary>
        public System.Int32  __Gen_Delegate_Imp792(System.Int32  p0, System.Int32  p1, System.Boolean  p2)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                LuaAPI.lua_pushboolean(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Int32  __gen_ret = LuaAPI.xlua_tointeger(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one ePlayerProperty value and returns a UnityEngine.Sprite taken from the result
        /// slot and cast to Sprite.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp793(JiangHu.ePlayerProperty p0)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.Push(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UnityEngine.Sprite __gen_ret = (UnityEngine.Sprite)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Sprite));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a TplEquipProp out. The pcall counts of 1 and 1 mean one argument above
        /// the function and exactly one result left in its place.
        /// </summary>
        public JiangHu.TplEquipProp __Gen_Delegate_Imp794(System.Object p0)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.TplEquipProp __gen_ret = (JiangHu.TplEquipProp)translator.GetObject(L, errFunc + 1, typeof(JiangHu.TplEquipProp));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Identical to Imp794 apart from the TplSuit type used for GetObject and the cast.
        /// </summary>
        public JiangHu.TplSuit __Gen_Delegate_Imp795(System.Object p0)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.TplSuit __gen_ret = (JiangHu.TplSuit)translator.GetObject(L, errFunc + 1, typeof(JiangHu.TplSuit));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns an IGoodUI read from the result slot by GetObject and cast to that type before
        /// the stack is reset.
        /// </summary>
        public JiangHu.IGoodUI __Gen_Delegate_Imp796(System.Object p0)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.IGoodUI __gen_ret = (JiangHu.IGoodUI)translator.GetObject(L, errFunc + 1, typeof(JiangHu.IGoodUI));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object followed by two Single values, each pushed with lua_pushnumber, the same call
        /// the Double parameter of Imp787 uses.
        /// </summary>
        public void __Gen_Delegate_Imp797(System.Object p0, System.Single  p1, System.Single  p2)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.lua_pushnumber(L, p1);
                LuaAPI.lua_pushnumber(L, p2);
                
                int __gen_error = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// An object and a GoodUICtr.eShowGoodType value, no result. The pcall is told 2 arguments
        /// and 0 results.
        /// </summary>
        public void __Gen_Delegate_Imp798(System.Object p0, JiangHu.GoodUICtr.eShowGoodType p1)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                
            }
        }
        
        /// <summary>
        /// One object in, a List of GoodUICtr out, read by GetObject with that list type.
        /// </summary>
        public System.Collections.Generic.List<JiangHu.GoodUICtr> __Gen_Delegate_Imp799(System.Object p0)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.GoodUICtr> __gen_ret = (System.Collections.Generic.List<JiangHu.GoodUICtr>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.GoodUICtr>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Adds an int to Imp799's argument list, so the pcall argument count becomes 2 while the
        /// result handling stays the same.
        /// </summary>
        public System.Collections.Generic.List<JiangHu.GoodUICtr> __Gen_Delegate_Imp800(System.Object p0, System.Int32  p1)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                int __gen_error = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.GoodUICtr> __gen_ret = (System.Collections.Generic.List<JiangHu.GoodUICtr>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.GoodUICtr>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in, a JsonApModel out. It reads the result before resetting the stack, in the
        /// same order as every method here that returns a value.
        /// </summary>
        public JiangHu.JsonApModel __Gen_Delegate_Imp801(System.Object p0)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.JsonApModel __gen_ret = (JiangHu.JsonApModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonApModel));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a Dictionary keyed by Int32 with JsonHeroModel values. GetObject is given the
        /// full dictionary type, and its result is cast to that type before the stack is reset.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.Int32 , JiangHu.JsonHeroModel> __Gen_Delegate_Imp802(System.Object p0)
        {
            
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.Dictionary<System.Int32 , JiangHu.JsonHeroModel> __gen_ret = (System.Collections.Generic.Dictionary<System.Int32 , JiangHu.JsonHeroModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<System.Int32 , JiangHu.JsonHeroModel>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
    }
}
