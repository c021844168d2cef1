/*
 * Pairs a hero faction with a list of int deck entries.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class TplOriginDeck : TplData
    {

        public eHeroFaction faction { get; set; }

        public List<int> deck { get; set; }
	
	
	
	}
}
