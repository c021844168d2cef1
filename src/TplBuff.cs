/*
 * Defines a buff template row and how it is shown as text. GetName and GetExplainInfo multiply the
 * row's stack by the caller's stack count unless stack is -1, and use the product as a name
 * suffix. GetExplainInfo then fills placeholders in desc according to the buff type. Static
 * helpers find a template in TplTool's buff list either by its first matching type or by its id.
 */
using System.Collections.Generic;

namespace JiangHu
{
    public class TplBuff : TplData
    {
        /// <summary>
        /// 闪避各类形式伤害
        /// </summary>
        public static int Dodge = 100;
        /// <summary>
        /// 改变技能参数
        /// </summary>
        public static int DoublePlaye = 300;
        /// <summary>
        /// 免疫药
        /// </summary>
        public static int Drug = 900;
        /// <summary>
        /// 灼烧张数上限
        /// </summary>
        public static int Fire = 1000;
        /// <summary>
        /// 冰冻张数上限
        /// </summary>
        public static int Ice = 1100;

        #region 类型(值类型)
        /// <summary> 名称 </summary>
        public string name { get; set; }

        /// <summary> 描述 </summary>
        public string desc { get; set; }

        /// <summary> 是否增益效果 （0.中性 1.增益 2.负面）</summary>
        public int isDebuff { get; set; }
        /// <summary> Buff类型</summary>
        public int type { get; set; }
        /// <summary> 回合数 </summary>
        public int round { get; set; }
        /// <summary> 可叠加 </summary>
        public int stack { get; set; }
        public float value1 { get; set; }
        public float value2 { get; set; }
        #endregion

        /// <summary>
        /// Buff types for which TrimmingCutNum returns true.
        /// </summary>
        private List<int> timingCutNum = new List<int>() { 25, 3, 8,9,10, 11, 14, 19, 20, 21, 22 };

        public TplBuff()
        {
        }

        /// <summary>
        /// Copies the fields one by one. All of them are strings or value types, so changing the
        /// copy leaves the source unchanged.
        /// </summary>
        public TplBuff(TplBuff _Buff)
        {
            this.id = _Buff.id;
            this.name = _Buff.name;
            this.desc = _Buff.desc;
            this.type = _Buff.type;
            this.round = _Buff.round;
            this.stack = _Buff.stack;

            this.value1 = _Buff.value1;
            this.value2 = _Buff.value2;
        }

        public override string GetTplName()
        {
            return "buff";
        }

        public string GetBuffName()
        {
            return name;
        }

        public string GetName(int _Stack)
        {
            // A stack of -1 means no scaling and no suffix. Otherwise, stack 2 with _Stack 3 gives
            // name + "6". A product of zero or less adds nothing.
            int tp = stack;
            string str = name;
            if (stack != -1)
            {
                tp *= _Stack;
                if (0 < tp)
                    str += tp;
            }
            return str;
        }

        //是否可以进行时机裁剪
        public bool TrimmingCutNum()
        {
            return timingCutNum.Contains(type);
        }

        /// <summary>
        /// 对属性进行解析，返回中文说明
        /// </summary>
        /// <returns></returns>
        static string[] info = { "[value1]", "[stack*value2]", "[stack]", "[stack*value1]" };
        /// <summary>
        /// Builds a colored title from name plus the scaled stack, then appends ":" and desc. Each
        /// placeholder in info is replaced in turn: [value1], [stack*value2], [stack] and
        /// [stack*value1].
        /// </summary>
        public string GetExplainInfo(int _Stack)
        {
            int stack1 = stack;
            if (stack != -1)
                stack1 = stack1 * _Stack;
            string str = name;
            if (0 < stack1)
                str += stack1;
            str = str.ChangeStrColor("#E83654FF");
            str += ":" + desc;
            if (str.Contains(info[0]))
            {
                string Str3 = string.Empty;
                // Types 4 and 6 show value1 as a hurt-type name. Type 7 falls through to 24 and
                // shows it as a floored percentage, so 0.25 becomes "25%". Other types print the
                // raw float.
                switch (type)
                {
                    case 4://潘多拉施法, 忽视BUFF类型类型
                    case 6://focusBuff 减持续伤害
                        Str3 += QLangeage.TranHurtTypeToStr((eHurtType)value1, false);
                        break;

                    case 7://ignoreCounter 确定命中 ,//只支持普通攻击

                    case 24://圣裁 额外命中率
                        Str3 += QTool.FloatFloor(value1 * 100) + "%";
                        break;

                    default:
                        float _Value = value1;
                        Str3 += _Value;
                        break;
                }
                str = str.Replace(info[0], Str3);
            }

            if (str.Contains(info[1]))
            {
                float _Value = stack1 * value2;
                // Type 6 is capped at 100%. For example, stack1 3 × value2 0.5 = 1.5, which prints
                // "100%".
                if (type == 6 && 1.0f < _Value)
                    _Value = 1.0f;//focusBuff 减持续伤害 只生效一次
                str = str.Replace(info[1], QTool.FloatFloor(_Value * 100) + "%");
            }

            if (str.Contains(info[2]))
                str = str.Replace(info[2], stack1.ToString());

            if (str.Contains(info[3]))
            {
                // Type 9 prints the floored product as a plain number with no percent sign.
                if (type == 9)
                    str = str.Replace(info[3], QTool.FloatFloor((stack1 * value1)) + string.Empty);
                else
                {
                    float _Value = stack1 * value1;
                    // Types 10 and 11 are capped at their buff class's MaxInfo before being shown
                    // as a percentage.
                    if (type == 10) //闪避
                        _Value = System.Math.Min(_Value, Buff10.MaxInfo);
                    else if (type == 11) //闪避
                        _Value = System.Math.Min(_Value, Buff11.MaxInfo);

                    str = str.Replace(info[3], QTool.FloatFloor(_Value * 100) + "%");
                }
            }

            return str;
        }

        /// <summary>
        /// 升级后的重写描述
        /// </summary>
        /// <param name="_CurStack"></param>
        /// <param name="_NextStack"></param>
        /// <returns></returns>
        public string GetDescNextUpgrade(int _CurStack, int _NextStack)
        {
            // Unlike GetName, this does not check for a stack of -1. With stack 2, _CurStack 1 and
            // _NextStack 2, it gives "name2->name4".
            int stack1 = _CurStack * stack;
            int stack2 = _NextStack * stack;

            string str = name + stack1 + "->" + name + stack2;
            str = str.ChangeStrColor("#7061BDFF");
            return str;
        }


        public static TplBuff GetTplByType(int _Type)
        {
            TplBuff rBuff = null;
            List<TplData> datas = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Buff);
            // A linear scan that returns the first buff whose type matches, or null if none does.
            for (int i = 0; i < datas.Count; i++)
            {
                TplBuff buff = datas[i] as TplBuff;
                if (buff.type == _Type)
                {
                    rBuff = buff;
                    break;
                }
            }
            return rBuff;
        }

        public static TplBuff GetTplById(int _Id)
        {
            // Because the cast uses "as", an entry that is not a TplBuff gives null.
            TplBuff rBuff = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Buff, _Id) as TplBuff;
            return rBuff;
        }

    }


}
