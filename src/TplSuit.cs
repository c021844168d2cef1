/*
 * Holds one suit template: a name, an effect string with a float value, and five equipment ids,
 * where 0 marks an empty slot. TranSlot maps the Helmet, Ornament, Cloth, Glove and Shoes
 * positions to slot1 through slot5, and the lookup, listing and random-pick methods all read the
 * slots through it. The static helpers fetch a suit by id from the TplTool singleton and then call
 * the instance methods.
 */
namespace JiangHu
{
	using XLua;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;

	[Hotfix]
	public class TplSuit
	   : TplData 
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _slot1;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _slot2;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _slot3;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _slot4;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _slot5;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _effect;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private float _value;


		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public int slot1
		{
			get
			{
				return this._slot1;
			}
			set
			{
				this._slot1 = value;
			}
		}

		public int slot2
		{
			get
			{
				return this._slot2;
			}
			set
			{
				this._slot2 = value;
			}
		}

		public int slot3
		{
			get
			{
				return this._slot3;
			}
			set
			{
				this._slot3 = value;
			}
		}

		public int slot4
		{
			get
			{
				return this._slot4;
			}
			set
			{
				this._slot4 = value;
			}
		}

		public int slot5
		{
			get
			{
				return this._slot5;
			}
			set
			{
				this._slot5 = value;
			}
		}

		public string effect
		{
			get
			{
				return this._effect;
			}
			set
			{
				this._effect = value;
			}
		}

		public float value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		public override string GetTplName()
		{
			return "suit";
		}

		/// <summary>
		/// Counts filled slots, not effects; a suit with slots 101, 0, 103, 0, 0 gives 2.
		/// </summary>
		public int GetEffectCount()
		{
			int num = 0;
			if (this.slot1 != 0)
			{
				num++;
			}
			if (this.slot2 != 0)
			{
				num++;
			}
			if (this.slot3 != 0)
			{
				num++;
			}
			if (this.slot4 != 0)
			{
				num++;
			}
			if (this.slot5 != 0)
			{
				num++;
			}
			return num;
		}

		/// <summary>
		/// Draws positions cast from the range that QTool.RangeInt returns plus 1, and keeps
		/// drawing until TranSlot gives a nonzero id, so the returned position always holds a
		/// filled slot.
		/// </summary>
		public eEquipPos RangeSlot(System.Random _Random = null)
		{
			int num = 0;
			eEquipPos pos = eEquipPos.None;
			while (num == 0)
			{
				pos = (eEquipPos)(QTool.RangeInt(5, _Random) + 1);
				num = this.TranSlot(pos);
			}
			return pos;
		}

		/// <summary>
		/// Scans positions cast from 1 to 5 and returns the first one whose id matches, or None if
		/// none does; an _Id of 0 matches the first empty slot.
		/// </summary>
		public eEquipPos GetSlot(int _Id)
		{
			for (int i = 1; i < 6; i++)
			{
				eEquipPos pos = (eEquipPos)i;
				int num = this.TranSlot(pos);
				if (num == _Id)
				{
					return pos;
				}
			}
			return eEquipPos.None;
		}

		/// <summary>
		/// Any position other than these five, None included, yields 0 and so reads as empty.
		/// </summary>
		public int TranSlot(eEquipPos _Pos)
		{
			int result = 0;
			switch (_Pos)
			{
			case eEquipPos.Helmet:
				result = this.slot1;
				break;
			case eEquipPos.Ornament:
				result = this.slot2;
				break;
			case eEquipPos.Cloth:
				result = this.slot3;
				break;
			case eEquipPos.Glove:
				result = this.slot4;
				break;
			case eEquipPos.Shoes:
				result = this.slot5;
				break;
			}
			return result;
		}

		/// <summary>
		/// Ids come in position order with empty slots left out; a repeated id is kept each time.
		/// </summary>
		public List<int> GetAllId()
		{
			List<int> list = new List<int>();
			for (int i = 1; i < 6; i++)
			{
				int num = this.TranSlot((eEquipPos)i);
				if (num != 0)
				{
					list.Add(num);
				}
			}
			return list;
		}

		public string GetName()
		{
			return this.name;
		}

		public static TplSuit GetTpl(int _Id)
		{
			return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Suit, _Id) as TplSuit;
		}

		public static int GetSuitCount(int _Id)
		{
			return TplSuit.GetTpl(_Id).GetEffectCount();
		}

		/// <summary>
		/// Gives the same list as GetAllId, on the template fetched by id.
		/// </summary>
		public static List<int> GetEquipments(int _SuitId)
		{
			TplSuit tpl = TplSuit.GetTpl(_SuitId);
			List<int> list = new List<int>();
			for (int i = 0; i < 5; i++)
			{
				int num = tpl.TranSlot((eEquipPos)(i + 1));
				if (num != 0)
				{
					list.Add(num);
				}
			}
			return list;
		}

		/// <summary>
		/// Uses only id arithmetic and does no template lookup. Residues 1 and 2 pair up (11 gives
		/// 12, 12 gives 11), and residues 3, 4 and 0 form a triple (13 gives 14 and 15, 14 gives 13
		/// and 15, 15 gives 14 and 13). A negative id gives a negative remainder, matches no case
		/// and returns an empty list.
		/// </summary>
		public static List<int> GetOtherEquips(int _EquipId)
		{
			List<int> list = new List<int>();
			switch (_EquipId % 5)
			{
			case 0:
				list.Add(_EquipId - 1);
				list.Add(_EquipId - 2);
				break;
			case 1:
				list.Add(_EquipId + 1);
				break;
			case 2:
				list.Add(_EquipId - 1);
				break;
			case 3:
				list.Add(_EquipId + 1);
				list.Add(_EquipId + 2);
				break;
			case 4:
				list.Add(_EquipId - 1);
				list.Add(_EquipId + 1);
				break;
			}
			return list;
		}
	}
}
