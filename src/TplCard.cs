/*
 * Holds one card template's data and presents it to the UI through IGoodUI. Card sprites are
 * fetched lazily from SpriteGetTool by id and type and cached on the instance, and the display
 * name prefers the alias over the base name. The static GetTpl looks templates up in the TplTool
 * singleton's CardInfo table.
 */
using System.Collections.Generic;
using UnityEngine;
namespace JiangHu
{
	public class TplCard : TplData, IGoodUI
	{
		public static int MaxStar = 3;

		public static int MaxQua = 3;

		public static int CardItemAdd = 10000;

		public static int CardAdd = 20000;

		public static int AICardMinId = 5000;

		public static int AICardMaxId = 6000;

		public static int ApToMpPower = 3;

		public static string CardNoSee = "未知武学";

		public static List<int> cardSpecialIds = new List<int> { 47, 41, 40, 29, 26 };

		public static List<string> SpineAnims = new List<string> { "shengji", "sihui" };

		private string _name;

		private string _alias;

		private eCardType _type;

		private eCardSubType _subType;

		private eCardFaction _faction;

		private eThreeQuationType _quality;

		private int _price;

		private int _ap;

		private int _mp;

		private int _origin;

		private string _desc;

		private Sprite[] cardImgs;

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

		public string alias
		{
			get
			{
				return _alias;
			}
			set
			{
				_alias = value;
			}
		}

		public eCardType type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		public eCardSubType subType
		{
			get
			{
				return _subType;
			}
			set
			{
				_subType = value;
			}
		}

		public eCardFaction faction
		{
			get
			{
				return _faction;
			}
			set
			{
				_faction = value;
			}
		}

		public eThreeQuationType quality
		{
			get
			{
				return _quality;
			}
			set
			{
				_quality = value;
			}
		}

		public int price
		{
			get
			{
				return _price;
			}
			set
			{
				_price = value;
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

		public int mp
		{
			get
			{
				return _mp;
			}
			set
			{
				_mp = value;
			}
		}

		public int origin
		{
			get
			{
				return _origin;
			}
			set
			{
				_origin = value;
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

		public TplCard()
		{
		}

		/// <summary>
		/// Copies the template fields from another card. Origin and the cached sprite array are not
		/// copied, so the copy reports IsDefaultCard false until origin is set, and it loads its
		/// own sprites on its first GetCardIcon call.
		/// </summary>
		public TplCard(TplCard _Card)
		{
			id = _Card.id;
			name = _Card.name;
			alias = _Card.alias;
			type = _Card.type;
			subType = _Card.subType;
			faction = _Card.faction;
			quality = _Card.quality;
			price = _Card.price;
			ap = _Card.ap;
			mp = _Card.mp;
			desc = _Card.desc;
		}

		public override string GetTplName()
		{
			return "card";
		}

		/// <summary>
		/// A non-empty alias wins; a null or empty alias falls back to name, which may itself be
		/// null.
		/// </summary>
		public string GetName()
		{
			if (string.IsNullOrEmpty(alias))
			{
				return name;
			}
			return alias;
		}

		public bool IsDefaultCard()
		{
			return origin == 1;
		}

		public bool IsBelongType(int _Type)
		{
			// Type, subtype and faction are compared by int value against one shared code, so a
			// match on any of the three counts, and _Type 0 is a wildcard that matches every card.
			return (int)type == _Type || (int)subType == _Type || (int)faction == _Type || _Type == 0;
		}

		public Sprite GetHeroIcon()
		{
			Sprite[] array = GetCardIcon();
			// Takes the first cached sprite, so GetCardIcon must return an array with at least one
			// element.
			return array[0];
		}

		public string GetGoodNum()
		{
			return string.Empty;
		}

		public int GetBgIndex()
		{
			// Shifts the quality value by two, e.g. a quality whose int value is 1 gives
			// background index 3.
			return (int)quality + 2;
		}

		public Sprite[] GetCardIcon()
		{
			// Sprites load once per instance and are then reused; if SpriteGetTool returns null,
			// the next call tries again.
			if (cardImgs == null)
			{
				cardImgs = SpriteGetTool.GetCardInfo(id, (int)type);
			}
			return cardImgs;
		}

		public string GetGoodName()
		{
			return GetName();
		}

		public static TplCard GetTpl(int _Id)
		{
			// The as cast gives null instead of throwing when the stored entry is not a TplCard.
			return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo, _Id) as TplCard;
		}
	}
}
