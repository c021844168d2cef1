/*
 * Builds `Buff` objects from templates and attaches them to a battle actor. Each id-based entry
 * looks up a `TplBuff`, wraps it in a new `TplBuff`, and adjusts its stack or round. All of them
 * then pass it to `AddBuff(TplBuff, bool)`. That method maps the template type to a subclass, sets
 * the template and side, calls `Init`, and hands the buff to the `DreamBattleMng` actor. Unknown
 * ids are only logged.
 */
using UnityEngine;

namespace JiangHu {    
    public static class BuffTool {
        //根据buff类型创建类
        static Buff GetBuffInfo(int _BuffType) {
            Buff buffBase = null;
            switch (_BuffType) {
                case 1:
                    buffBase = new Buff1();
                    break;
                case 2:
                    buffBase = new Buff2();
                    break;
                case 3:
                    buffBase = new Buff3();
                    break;
                case 4:
                    buffBase = new Buff4();
                    break;
                case 5:
                    buffBase = new Buff5();
                    break;
                case 6:
                    buffBase = new Buff6();
                    break;
                case 7:
                    buffBase = new Buff7();
                    break;
                case 8:
                    buffBase = new Buff8();
                    break;
                case 9:
                    buffBase = new Buff9();
                    break;
                case 10:
                    buffBase = new Buff10();
                    break;
                case 11:
                    buffBase = new Buff11();
                    break;
                case 12:
                    buffBase = new Buff12();
                    break;
                case 13:
                    buffBase = new Buff13();
                    break;
                case 14:
                    buffBase = new Buff14();
                    break;
                case 15:
                    buffBase = new Buff15();
                    break;
                case 16:
                    buffBase = new Buff16();
                    break;
                case 17:
                    buffBase = new Buff17();
                    break;
                case 18:
                    buffBase = new Buff18();
                    break;
                case 19:
                    buffBase = new Buff19();
                    break;
                case 20:
                    buffBase = new Buff20();
                    break;
                case 21:
                    buffBase = new Buff21();
                    break;
                case 22:
                    buffBase = new Buff22();
                    break;
                case 23:
                    buffBase = new Buff23();
                    break;
                case 24:
                    buffBase = new Buff24();
                    break;
                case 25:
                    buffBase = new Buff25();
                    break;
                case 26:
                    buffBase = new Buff26();
                    break;
                case 27:
                    buffBase = new Buff27();
                    break;
            }
            return buffBase;
        }

        //按轮构造buff
        public static void AddBuffConInfo(bool _Left, int _Id, int _Round, int _Stack) {
            TplBuff tpl = TplBuff.GetTplById(_Id);
            if (tpl != null) {
                tpl = new TplBuff(tpl);
                tpl.stack = _Stack;
                tpl.round = _Round;
                AddBuff(tpl, _Left);
            }
            else {
                Debug.Log("找不到buff: " + _Id);
            }
        }

        //按层构造buff
        public static void AddBuff(int _BuffId, bool _Left) {
            var tpl = TplBuff.GetTplById(_BuffId);
            if (tpl != null) {
                tpl = new TplBuff(tpl);
                AddBuff(tpl, _Left);
            }
            else {
                Debug.Log("找不到buff: " + _BuffId);
            }
        }
        
        /// <summary>
        /// Stack 2 with power 3 becomes 6, and -1 stays -1; power 0 gives stack 0, which `AddBuff`
        /// then drops.
        /// </summary>
        public static void AddBuffPower(int _BuffId, bool _Left, int _StackPower) {
            var tpl = TplBuff.GetTplById(_BuffId);
            if (tpl != null) {
                tpl = new TplBuff(tpl);
                if (tpl.stack != -1) {
                    tpl.stack *= _StackPower;
                }
                AddBuff(tpl, _Left);
            }
            else {
                Debug.Log("找不到buff: " + _BuffId);
            }
        }

        /// <summary>
        /// A zero stack adds nothing. `SetBuff` must come before `Init` so that `Init` sees the
        /// template, and `Init` runs before the actor receives the buff.
        /// </summary>
        public static void AddBuff(TplBuff _Buff, bool _IsUser) {
            if (_Buff.stack == 0) {
                return;
            }
            Buff buf = GetBuffInfo(_Buff.type);
            buf.SetBuff(_Buff);
            buf.SetActor(_IsUser);
            buf.Init();
            MonoSingleton<DreamBattleMng>.Instance.GetActor(_IsUser).AddBuff(buf);
        }
    }
}
