/*
 * Damage power whose base hurt type is Ptr; CallBaseGetBaseHurtType returns the parent class's
 * type instead.
 */
using UnityEngine;

namespace JiangHu
{
	public class DealCardPower20 : DealCardPowerHurt
	{
		protected override eHurtType GetBaseHurtType( )
		{
			return eHurtType.Ptr;
		}
        
        public eHurtType CallBaseGetBaseHurtType()
        {
            return base.GetBaseHurtType();
        }
	}
}
