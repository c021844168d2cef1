/*
 * Damage power whose base hurt type is Normal; CallBaseGetBaseHurtType returns the parent class's
 * type instead.
 */
using UnityEngine;

namespace JiangHu
{
	public class DealCardPower16 : DealCardPowerHurt
	{
		protected override eHurtType GetBaseHurtType( )
		{
			return eHurtType.Normal;
		}
        
        public eHurtType CallBaseGetBaseHurtType()
        {
            return base.GetBaseHurtType();
        }
	}
}
