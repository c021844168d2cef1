/*
 * Each method calls the Lua function this bridge holds (luaReference) through a fixed C#
 * signature, and every one follows the same sequence under luaEnv.luaEnvLock. It loads the error
 * handler from errorFuncRef, pushes the function and then the arguments in parameter order, and
 * calls lua_pcall with that argument count and 0 or 1 results. It reads any result back into a C#
 * value and finally cuts the stack to its height before the call. Objects go through
 * ObjectTranslator.PushAny, enums through the translator's typed Push, and bool, int and float
 * through direct LuaDLL pushes. The slot index errFunc returned by load_error_func anchors every
 * later stack index, so the order load, getref, push, pcall, read, settop must be kept.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the wrapped Lua function with seven arguments and converts its single result to
        /// CommonSureUICtr. Object parameters go through PushAny, which chooses their Lua form at
        /// run time, while the two bools use lua_pushboolean, so Lua receives p0 to p6 as arguments
        /// 1 to 7.
        /// </summary>
        public  JiangHu.CommonSureUICtr __Gen_Delegate_Imp360(object p0,object p1,object p2,bool p3,object p4,object p5,bool p6)
        {
            // The lock makes the push, call and stack reset one unit. Every bridge of this luaEnv
            // shares one Lua state, and a Lua state is not thread-safe, so pushes from two threads
            // running at once would interleave their arguments.
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                // errFunc is the stack slot of the error handler loaded from errorFuncRef, and
                // lua_pcall below receives it as its message handler. Later indexes are relative
                // to it: the function lands at errFunc + 1, and errFunc - 1 is the stack height to
                // restore.
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                // The function must be pushed before its arguments, because lua_pcall expects it
                // directly beneath them.
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                LuaDLL.Lua.lua_pushboolean(L, p6);
                
                // Worked trace: if the stack held 4 values, errFunc is 5, the function is at 6 and
                // p0 to p6 sit at 7 to 13. lua_pcall pops those eight slots and leaves one result
                // at 6, which is errFunc + 1.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 7, 1, errFunc );
                // A nonzero status means the Lua code raised an error. The error is handed to
                // ThrowExceptionFromError together with errFunc - 1, the height before this call.
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // GetObject converts the Lua value at errFunc + 1 toward the requested type, and
                // the explicit cast then narrows the returned object. An object of an unrelated
                // reference type would make the cast throw InvalidCastException.
                JiangHu.CommonSureUICtr __gen_ret = (JiangHu.CommonSureUICtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.CommonSureUICtr));
                // Setting the top to errFunc - 1 drops both the result and the error handler, so
                // repeated calls do not grow the stack. The result is already held in a C# local,
                // so nothing is lost.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Eight arguments and no result. With 0 results requested, only the error handler remains
        /// above the old top after lua_pcall, and nothing is read back.
        /// </summary>
        public  void __Gen_Delegate_Imp361(object p0,object p1,object p2,object p3,bool p4,object p5,object p6,bool p7)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                LuaDLL.Lua.lua_pushboolean(L, p4);
                translator.PushAny(L, p5);
                translator.PushAny(L, p6);
                LuaDLL.Lua.lua_pushboolean(L, p7);
                
                // With a stack of height 4 this puts the handler at 5, the function at 6 and the
                // arguments at 7 to 14. The stack is height 5 once lua_pcall returns.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 8, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The handler is the only slot left above errFunc - 1, so this restores the exact
                // height the method started with.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes a single int. No ObjectTranslator is fetched because no argument needs run-time
        /// conversion: p0 goes straight to Lua through xlua_pushinteger.
        /// </summary>
        public  void __Gen_Delegate_Imp362(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                
                // One argument and no result, so with a stack of height 4 the handler is at 5, the
                // function at 6 and p0 at 7, and height 5 remains after the call.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// An int first, then an object, showing the rule for every method here. Types with a
        /// native Lua form use the matching LuaDLL push, and everything else goes through the
        /// translator.
        /// </summary>
        public  void __Gen_Delegate_Imp363(int p0,object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                translator.PushAny(L, p1);
                
                // The count 2 covers the integer and the translated object; the function below
                // them is not counted.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The enum parameter goes through translator.Push rather than PushAny. The overload is
        /// chosen by p1's static type eMapEventEffectType instead of by a run-time type check.
        /// </summary>
        public  void __Gen_Delegate_Imp364(object p0,JiangHu.eMapEventEffectType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                // Two arguments and no result; the stack is back to errFunc - 1 after the reset
                // below.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// The float p2 is pushed with lua_pushnumber, so Lua receives it as an ordinary number.
        /// The two objects and the bool follow, and no result is expected.
        /// </summary>
        public  void __Gen_Delegate_Imp365(object p0,object p1,float p2,bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushnumber(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                
                // Four arguments: two objects, the number and the bool, in parameter order.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Same layout as Imp365 except that the fourth argument is an object pushed through
        /// PushAny; four arguments and no result.
        /// </summary>
        public  void __Gen_Delegate_Imp366(object p0,object p1,float p2,object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushnumber(L, p2);
                translator.PushAny(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Six arguments that mix every direct push used here (integer, number and boolean) with
        /// objects in positions 1, 2 and 4.
        /// </summary>
        public  void __Gen_Delegate_Imp367(object p0,object p1,int p2,object p3,float p4,bool p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                LuaDLL.Lua.lua_pushnumber(L, p4);
                LuaDLL.Lua.lua_pushboolean(L, p5);
                
                // 6 must equal the number of pushes after the function. A parameter added without
                // raising this count would make lua_pcall take an argument slot as the function to
                // call.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// An enum in the second position and an int in the third. Order on the Lua stack follows
        /// the C# parameter order exactly, so the Lua function's parameters must be declared in
        /// that order.
        /// </summary>
        public  void __Gen_Delegate_Imp368(object p0,JiangHu.eMapEventEffectType p1,int p2,object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator.PushAny(L, p3);
                
                // Four arguments with no result; the enum counts as one argument like any other
                // push.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// One object in and one QSpinePeopleCtr out. The result sits at errFunc + 1 because
        /// lua_pcall replaces the function and its single argument with the one requested result.
        /// </summary>
        public  JiangHu.QSpinePeopleCtr __Gen_Delegate_Imp369(object p0)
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
                // Read before lua_settop: once the stack is cut back to errFunc - 1, that slot no
                // longer holds the result.
                JiangHu.QSpinePeopleCtr __gen_ret = (JiangHu.QSpinePeopleCtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.QSpinePeopleCtr));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Like Imp369 with an int second argument. The trace shifts by one slot, but the result
        /// still lands at errFunc + 1, since lua_pcall removes all arguments.
        /// </summary>
        public  JiangHu.QSpinePeopleCtr __Gen_Delegate_Imp370(object p0,int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The same conversion as Imp369; the int argument does not affect where the result
                // is read.
                JiangHu.QSpinePeopleCtr __gen_ret = (JiangHu.QSpinePeopleCtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.QSpinePeopleCtr));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three arguments and no result: two objects followed by an integer.
        /// </summary>
        public  void __Gen_Delegate_Imp371(object p0,object p1,int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Each of the two enum types is pushed through its own typed Push overload, followed by an
        /// object and a bool; five arguments and no result.
        /// </summary>
        public  void __Gen_Delegate_Imp372(object p0,JiangHu.eTimingType p1,JiangHu.eActorType p2,object p3,bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.Push(L, p2);
                translator.PushAny(L, p3);
                LuaDLL.Lua.lua_pushboolean(L, p4);
                
                // The count 5 covers both enums, the trailing object and the bool.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Two ints pushed one after another as arguments 3 and 4; no result.
        /// </summary>
        public  void __Gen_Delegate_Imp373(object p0,object p1,int p2,int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                LuaDLL.Lua.xlua_pushinteger(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Matches Imp372 without the trailing bool, so lua_pcall takes 4 arguments instead of 5.
        /// </summary>
        public  void __Gen_Delegate_Imp374(object p0,JiangHu.eTimingType p1,JiangHu.eActorType p2,object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.Push(L, p2);
                translator.PushAny(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Returns a List&lt;IOtherCard&gt; built from the single Lua result.
        /// </summary>
        public  System.Collections.Generic.List<JiangHu.IOtherCard> __Gen_Delegate_Imp375(object p0)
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
                // GetObject receives the full closed generic list type, so the conversion targets
                // exactly List<IOtherCard>; the cast only narrows the object it returns.
                System.Collections.Generic.List<JiangHu.IOtherCard> __gen_ret = (System.Collections.Generic.List<JiangHu.IOtherCard>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.IOtherCard>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns a C# bool taken from the Lua result with Lua truthiness rather than through the
        /// translator.
        /// </summary>
        public  bool __Gen_Delegate_Imp376(object p0,int p1,int p2)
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
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_toboolean treats only nil and false as false, so a Lua 0 yields true. If the
                // function returns nothing, lua_pcall fills the one requested result with nil,
                // which yields false.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns an eHurtType enum converted from the single Lua result.
        /// </summary>
        public  JiangHu.eHurtType __Gen_Delegate_Imp377(object p0,bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Enum results are read with the translator's typed Get into an out variable
                // instead of GetObject plus a cast; the overload is chosen by the static type of
                // __gen_ret.
                JiangHu.eHurtType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object and int in, a List&lt;Buff&gt; out, converted by GetObject with the closed list
        /// type.
        /// </summary>
        public  System.Collections.Generic.List<JiangHu.Buff> __Gen_Delegate_Imp378(object p0,int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                // One result requested, so it is at errFunc + 1 once the call succeeds.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.Buff> __gen_ret = (System.Collections.Generic.List<JiangHu.Buff>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.Buff>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in and one BattleActorCtr out. The stack handling matches Imp369, with only
        /// the target type of the conversion differing.
        /// </summary>
        public  JiangHu.BattleActorCtr __Gen_Delegate_Imp379(object p0)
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
                JiangHu.BattleActorCtr __gen_ret = (JiangHu.BattleActorCtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.BattleActorCtr));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in and one BattleActorModel out, read from errFunc + 1 before the stack is
        /// restored.
        /// </summary>
        public  JiangHu.BattleActorModel __Gen_Delegate_Imp380(object p0)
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
                JiangHu.BattleActorModel __gen_ret = (JiangHu.BattleActorModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.BattleActorModel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects in and one BattleActorCtr out. With a stack of height 4 the arguments sit at
        /// 7 and 8 and the result at 6.
        /// </summary>
        public  JiangHu.BattleActorCtr __Gen_Delegate_Imp381(object p0,object p1)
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
                JiangHu.BattleActorCtr __gen_ret = (JiangHu.BattleActorCtr)translator.GetObject(L, errFunc + 1, typeof(JiangHu.BattleActorCtr));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object, enum and bool in, no result. The enum uses the typed Push overload for
        /// eBattleSpecialType.
        /// </summary>
        public  void __Gen_Delegate_Imp382(object p0,JiangHu.eBattleSpecialType p1,bool p2)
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
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Object and eBattleSpecialType in, bool out, with the same Lua truthiness rule as Imp376.
        /// </summary>
        public  bool __Gen_Delegate_Imp383(object p0,JiangHu.eBattleSpecialType p1)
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
                // Only nil or false from Lua gives false here, and a missing return value counts
                // as nil.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object and bool in, one JsonCardModel out through GetObject and a cast.
        /// </summary>
        public  JiangHu.JsonCardModel __Gen_Delegate_Imp384(object p0,bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.JsonCardModel __gen_ret = (JiangHu.JsonCardModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonCardModel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object, int and bool in, a List&lt;JsonCardModel&gt; out.
        /// </summary>
        public  System.Collections.Generic.List<JiangHu.JsonCardModel> __Gen_Delegate_Imp385(object p0,int p1,bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                
                // Three arguments and one result, so on success the list sits at errFunc + 1.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.JsonCardModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonCardModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonCardModel>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object and two ints in, a List&lt;JsonCardModel&gt; out. Same stack handling as Imp385,
        /// with an integer in place of the bool.
        /// </summary>
        public  System.Collections.Generic.List<JiangHu.JsonCardModel> __Gen_Delegate_Imp386(object p0,int p1,int p2)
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
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.JsonCardModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonCardModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonCardModel>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects and a bool in, a List&lt;JsonCardModel&gt; out.
        /// </summary>
        public  System.Collections.Generic.List<JiangHu.JsonCardModel> __Gen_Delegate_Imp387(object p0,object p1,bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<JiangHu.JsonCardModel> __gen_ret = (System.Collections.Generic.List<JiangHu.JsonCardModel>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<JiangHu.JsonCardModel>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object, int and the enum eCardSpeicalType in, one JsonCardModel out. The enum is last,
        /// pushed with the typed overload.
        /// </summary>
        public  JiangHu.JsonCardModel __Gen_Delegate_Imp388(object p0,int p1,JiangHu.eCardSpeicalType p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                translator.Push(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.JsonCardModel __gen_ret = (JiangHu.JsonCardModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonCardModel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object, int and object in, one JsonCardModel out.
        /// </summary>
        public  JiangHu.JsonCardModel __Gen_Delegate_Imp389(object p0,int p1,object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.JsonCardModel __gen_ret = (JiangHu.JsonCardModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonCardModel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object in and one JsonCardModel out. This is the smallest returning shape here: a
        /// stack of height 4 goes to 7 slots during the push and ends at 4.
        /// </summary>
        public  JiangHu.JsonCardModel __Gen_Delegate_Imp390(object p0)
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
                JiangHu.JsonCardModel __gen_ret = (JiangHu.JsonCardModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonCardModel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object, bool and int in, no result; only the handler remains after lua_pcall.
        /// </summary>
        public  void __Gen_Delegate_Imp391(object p0,bool p1,int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Two objects and an int in, one JsonCardModel out, read before the reset.
        /// </summary>
        public  JiangHu.JsonCardModel __Gen_Delegate_Imp392(object p0,object p1,int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                JiangHu.JsonCardModel __gen_ret = (JiangHu.JsonCardModel)translator.GetObject(L, errFunc + 1, typeof(JiangHu.JsonCardModel));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects, a bool and an int in, no result.
        /// </summary>
        public  void __Gen_Delegate_Imp393(object p0,object p1,bool p2,int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                LuaDLL.Lua.xlua_pushinteger(L, p3);
                
                // Four arguments and 0 results. With a stack of height 4 the arguments occupy 7 to
                // 10, and the stack is height 5 after the call.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc );
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Drops the error handler, returning the stack to errFunc - 1 before the lock is
                // released.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
    }
}
