/*
 * A buff worth a flat value1, shown with a minus sign; the stack does not change it.
 */
using DG.Tweening;
using UnityEngine;


namespace JiangHu
{
    public class Buff13 : Buff
    {
        public override float GetNowValue(bool _Calcul)
        {
            var _Value = tpl.value1;
            // A positive value read with _Calcul false refreshes the buff's UI through DealBuffUI.
            if (0 < _Value)
            {
                if (!_Calcul)
                    DealBuffUI();
            }
            return _Value;
        }
        public override string GetIconStr()
        {
            return "13";
        }
        public override string GetBuffCountInfo()
        {
            var _Value = "-" + tpl.value1;
            return _Value;
        }
    }

}
