/*
 * Each round start adds the floored value1 to the owner's attack and tallies it in atk, so removal
 * can subtract everything granted so far.
 */
using UnityEngine;

namespace JiangHu
{
    /*显示：进攻：每回合结束获得{0}点[color=red]伤害[/color]
     */
    public class Buff2 : Buff
    {
        int atk;

        public override void Init()
        {
            base.Init();

            atk = 0;
        }

        public override void AddBuff(Buff _Buff)
        {
            tpl.value1 += _Buff.tpl.value1;
        }

        protected override void RealStartRound()
        {
            // Flooring happens per round: value1 of 2.7 grants 2 attack each time, so after three
            // rounds atk holds 6 and removal takes back 6.
            int v = QTool.FloatFloor(tpl.value1);
            atk += v;

            GetActor().OpAtk(v);

            DealBuffUI();
        }

        protected override void removeBuff()
        {
            base.removeBuff();

            GetActor().OpAtk(-atk);
        }

        public override string GetIconStr()
        {
            return 2.ToString();
        }

        public override string GetBuffCountInfo()
        {
            float v = tpl.value1;
            return v.ToString();
        }


    }
}	
