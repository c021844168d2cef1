/*
 * Holds one counter card template: a name, a description, three timing values and two effect
 * strings as plain settable properties. Its table name is card_counter, and GetTpl finds it in the
 * TplTool singleton's CounterCard table.
 */
using UnityEngine;
namespace JiangHu
{
	public class TplCardCounter : TplData
	{
		private string _name;

		private string _desc;

		private int _timing;

		private int _timingTarget;

		private int _timingValue;

		private string _effect1;

		private string _effect2;

		public string name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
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

		public int timing
		{
			get
			{
				return _timing;
			}
			set
			{
				_timing = value;
			}
		}

		public int timingTarget
		{
			get
			{
				return _timingTarget;
			}
			set
			{
				_timingTarget = value;
			}
		}

		public int timingValue
		{
			get
			{
				return _timingValue;
			}
			set
			{
				_timingValue = value;
			}
		}

		public string effect1
		{
			get
			{
				return _effect1;
			}
			set
			{
				_effect1 = value;
			}
		}

		public string effect2
		{
			get
			{
				return _effect2;
			}
			set
			{
				_effect2 = value;
			}
		}

		public override string GetTplName()
		{
			return "card_counter";
		}

		public string GetDesc()
		{
			// Returns an empty string whatever desc holds, so callers that need the description
			// text must read the desc property directly.
			return string.Empty;
		}

		public static TplCardCounter GetTpl(int _Id)
		{
			// Gives null instead of throwing when the found entry is not a TplCardCounter, because
			// of the as cast.
			return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CounterCard, _Id) as TplCardCounter;
		}
	}
}
