/*
 * Holds one upgrade-star template row of five integers, star, hero, card, weapon and weaponOre,
 * each starting at 0, and fetches a row by id from the shared TplTool singleton under the
 * UpgradeStar type.
 */
using System.Diagnostics;

namespace JiangHu
{
	public class TplUpgradeStar : TplData
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _star = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _hero = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _card = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _weapon = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _weaponOre = 0;
		public TplUpgradeStar()
		{
		}
		public int star
		{
			get
			{
				return _star;
			}
			set
			{
				_star = value;
			}
		}
		public int hero
		{
			get
			{
				return _hero;
			}
			set
			{
				_hero = value;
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
		public int weapon
		{
			get
			{
				return _weapon;
			}
			set
			{
				_weapon = value;
			}
		}
		public int weaponOre
		{
			get
			{
				return _weaponOre;
			}
			set
			{
				_weaponOre = value;
			}
		}
		/// <summary>
		/// Returns null when the stored entry is not a TplUpgradeStar, because of the as cast.
		/// </summary>
		public static TplUpgradeStar GetTpl(int _Id)
		{
			return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.UpgradeStar, _Id) as TplUpgradeStar;
		}
	}
}
