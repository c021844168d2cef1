/*
 * Damage power whose base hurt type is Ice; CallBaseGetBaseHurtType returns the parent class's
 * type instead.
 */
using UnityEngine;

namespace JiangHu
{
	public class DealCardPower18 : DealCardPowerHurt
	{
		protected override eHurtType GetBaseHurtType( )
		{
			return eHurtType.Ice;
		}
        
        public eHurtType CallBaseGetBaseHurtType()
        {
            return base.GetBaseHurtType();
        }
	}
}
