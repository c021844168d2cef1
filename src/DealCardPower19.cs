/*
 * Damage power whose base hurt type is Drug; CallBaseGetBaseHurtType returns the parent class's
 * type instead.
 */
using UnityEngine;

namespace JiangHu
{
	public class DealCardPower19 : DealCardPowerHurt
	{
		protected override eHurtType GetBaseHurtType( )
		{
			return eHurtType.Drug;
		}
        
        public eHurtType CallBaseGetBaseHurtType()
        {
            return base.GetBaseHurtType();
        }
	}
}
