/*
 * Takes its current value from the base SomeGetNowValue and shows its stack count beside the icon.
 */
using UnityEngine;

namespace JiangHu
{
    /*名称：反噬		类型：状态	持续：2	 
     */
    public class Buff3 : Buff
    {
        public override float GetNowValue(bool _Calcul)
        {
            return SomeGetNowValue(_Calcul);
        }

        public override string GetIconStr()
        {
            return 3.ToString();
        }

        public override string GetBuffCountInfo()
        {
            int s = GetStack();
            string v = string.Empty;
            // With a stack of zero or less the count text stays empty instead of showing 0.
            if(0< s)
            {
                v = s.ToString();
            }
            return v;
        }


    }
}	
