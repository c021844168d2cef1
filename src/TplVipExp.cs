/*
 * Holds a VIP experience template: a description with a number slot, and a float rate that is
 * scaled by a day count.
 */
using System;
using System.Diagnostics;

namespace JiangHu
{
	public class TplVipExp : TplData
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _desc;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private float _rate = 0f;
		public TplVipExp()
		{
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
		public float rate
		{
			get
			{
				return _rate;
			}
			set
			{
				_rate = value;
			}
		}
		public string GetDesc(int _Num)
		{
			string content = desc;
			// Every literal [1] in desc is replaced by _Num colored through QTool.ChangeStrColor;
			// desc itself stays unchanged because Replace returns a new string.
			content = content.Replace("[1]", QTool.ChangeStrColor(_Num, "#CC7C00FF"));
			return content;
		}
		public int GetNum(int _Day)
		{
			// Example: a rate of 1.5 and a _Day of 3 pass 4.5 to QTool.FloatFloor, and its int
			// result is returned.
			return QTool.FloatFloor(rate * _Day);
		}
	}
}
