/*
 * Damage power whose base hurt type is Fire; CallBaseGetBaseHurtType returns the parent class's
 * type instead.
 */
using UnityEngine;

namespace JiangHu
{
	public class DealCardPower17 : DealCardPowerHurt
	{
		protected override eHurtType GetBaseHurtType( )
		{
			return eHurtType.Fire;
		}
        
        public eHurtType CallBaseGetBaseHurtType()
        {
            return base.GetBaseHurtType();
        }
	}
}
