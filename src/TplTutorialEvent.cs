/*
 * Holds one tutorial-event template row: a hero id with its card, hp, maxHp, ap, atk, def and
 * deck, matching npc values, a description and a two-dimensional rewards table, all as plain
 * get/set properties. Rows are read from the shared TplTool singleton under the Tutorial_Event
 * type, either one by id through GetTpl or all rows for one dreamland through GetTpls. Nothing
 * here checks the values, so their ranges depend on whatever fills the properties.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace JiangHu
{
	public class TplTutorialEvent : TplData
	{
		/// <summary>
		/// Every backing field has DebuggerBrowsable set to Never, so the debugger lists only the
		/// public properties and does not show each value twice.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _dreamland = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _heroId = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _card = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _desc;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _hp = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _maxHp = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _ap = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _atk = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _def = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _deck;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _npcId = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _npcHp = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _npcAp = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _npcAtk = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _npcDef = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _npcCard = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _npcDeck;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int[,] _rewards;
		public TplTutorialEvent()
		{
		}
		public int dreamland
		{
			get
			{
				return _dreamland;
			}
			set
			{
				_dreamland = value;
			}
		}
		public int heroId
		{
			get
			{
				return _heroId;
			}
			set
			{
				_heroId = value;
			}
		}
		public int card
		{
			get
			{
				return _card;
			}
			set
			{
				_card = value;
			}
		}
		public string desc
		{
			get
			{
				return _desc;
			}
			set
			{
				_desc = value;
			}
		}
		public int hp
		{
			get
			{
				return _hp;
			}
			set
			{
				_hp = value;
			}
		}
		public int maxHp
		{
			get
			{
				return _maxHp;
			}
			set
			{
				_maxHp = value;
			}
		}
		public int ap
		{
			get
			{
				return _ap;
			}
			set
			{
				_ap = value;
			}
		}
		public int atk
		{
			get
			{
				return _atk;
			}
			set
			{
				_atk = value;
			}
		}
		public int def
		{
			get
			{
				return _def;
			}
			set
			{
				_def = value;
			}
		}
		public string deck
		{
			get
			{
				return _deck;
			}
			set
			{
				_deck = value;
			}
		}
		public int npcId
		{
			get
			{
				return _npcId;
			}
			set
			{
				_npcId = value;
			}
		}
		public int npcHp
		{
			get
			{
				return _npcHp;
			}
			set
			{
				_npcHp = value;
			}
		}
		public int npcAp
		{
			get
			{
				return _npcAp;
			}
			set
			{
				_npcAp = value;
			}
		}
		public int npcAtk
		{
			get
			{
				return _npcAtk;
			}
			set
			{
				_npcAtk = value;
			}
		}
		public int npcDef
		{
			get
			{
				return _npcDef;
			}
			set
			{
				_npcDef = value;
			}
		}
		public int npcCard
		{
			get
			{
				return _npcCard;
			}
			set
			{
				_npcCard = value;
			}
		}
		public string npcDeck
		{
			get
			{
				return _npcDeck;
			}
			set
			{
				_npcDeck = value;
			}
		}
		public int[,] rewards
		{
			get
			{
				return _rewards;
			}
			set
			{
				_rewards = value;
			}
		}
		/// <summary>
		/// Because of the as cast, the result is null when the stored entry is not a
		/// TplTutorialEvent, and also whenever GetTplData returns null.
		/// </summary>
		public static TplTutorialEvent GetTpl(int _Id)
		{
			return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Tutorial_Event, _Id) as TplTutorialEvent;
		}
		/// <summary>
		/// Scans every Tutorial_Event template in stored order and returns a new list of those
		/// whose dreamland equals _DreamlandId; when nothing matches, the list is empty rather than
		/// null. Example: entries with dreamland 1, 2 and 1, with _DreamlandId 1, return the first
		/// and third entries.
		/// </summary>
		public static List<TplTutorialEvent> GetTpls(int _DreamlandId)
		{
			List<TplData> tpls = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Tutorial_Event);
			List<TplTutorialEvent> ret = new List<TplTutorialEvent>();
			for(int i = 0; i < tpls.Count; i++)
			{
				TplTutorialEvent tpl = tpls[i] as TplTutorialEvent;
				// Entries that fail the as cast are skipped, so the returned list never holds
				// null.
				if (tpl != null)
				{
					if (tpl.dreamland == _DreamlandId)
					{
						ret.Add(tpl);
					}
				}
			}
			return ret;
		}
	}
}
