/*
 * A grid coordinate where X is the row and Y is the column, compared field by field and printed as
 * text.
 */
using UnityEngine;

namespace JiangHu
{
    public struct MapItemPos
    {
		public int X;
		public int Y;
		public MapItemPos(int _Row, int _Col)
		{
			X = _Row;
			Y = _Col;
		}

		public static  bool operator == (MapItemPos lhs, MapItemPos rhs)
		{
			if (lhs.X == rhs.X && lhs.Y == rhs.Y)
				return true;
			return false;
		}
		public static bool operator != (MapItemPos lhs, MapItemPos rhs)
		{
			if (lhs.X == rhs.X && lhs.Y == rhs.Y)
				return false;
			return true;
		}

		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// For example, (3,5) prints as "3_5".
		/// </summary>
		public override string ToString()
		{
			return X + "_" + Y;
		}
	}
}
