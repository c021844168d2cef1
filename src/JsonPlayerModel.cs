/*
 * Holds one player's record as plain mutable state: identity strings, time stamps, counters,
 * nested models, and int-keyed dictionaries and lists of further models. Every member is a
 * property over a private backing field. Each accessor first reads a static XLua DelegateBridge
 * slot of its own. If that slot is set, the call goes to the bridge and the backing field is
 * neither read nor written. Otherwise the accessor reads or assigns the field directly. No member
 * validates, copies or initialises anything, so whatever a caller assigns, including null or
 * out-of-range numbers, is what later reads return.
 */
using System.Collections.Generic;
using System.Diagnostics;
using XLua;

namespace JiangHu
{
	/// <summary>
	/// A flat data holder with no behaviour beyond its accessors. The type itself never fills in
	/// any member, so a fresh instance is empty until some caller assigns each property. Getter and
	/// setter bridges are separate static slots. Hooking only one side of a property splits its
	/// behaviour: for example, a hooked setter with an unhooked getter means assigned values never
	/// reach the field, and reads keep returning the old value.
	/// </summary>
	public class JsonPlayerModel
	{
		/// <summary>
		/// The constructor sets no member. Every reference-typed property (strings, nested models,
		/// dictionaries, lists, the array) therefore starts null, and every int or long starts at
		/// 0. Code that reads Items, Heroes, Teams and the like before assigning them must handle
		/// null.
		/// </summary>
		public JsonPlayerModel()
		{
			// The static bridge is copied into a local before testing it. The null check and the
			// call then see the same value, even if the static slot is changed between them by
			// other code.
			DelegateBridge hotfix = _c__Hotfix0_ctor;
			// When no constructor bridge is set, construction does nothing beyond the language's
			// default field values.
			if (hotfix != null)
			{
				// The bridge receives the new instance. Since every field is still at its default
				// here, whatever the bridge does is the only setup the object gets.
				hotfix.__Gen_Delegate_Imp7(this);
			}
		}

		/// <summary>
		/// This is the pattern that every property below repeats: get reads bridge-or-field, and
		/// set writes bridge-or-field. Only the comments on the later properties cover what is
		/// specific to them.
		/// </summary>
		public string Id
		{
			get
			{
				// If a getter bridge is present it fully replaces the read. The stored id may then
				// differ from what callers observe.
				DelegateBridge hotfix = __Hotfix0_get_Id;
				if (hotfix != null)
				{
					// The bridge is passed only this instance, and its return value is handed back
					// unchanged, with no null check or conversion.
					return hotfix.__Gen_Delegate_Imp9(this);
				}
				return this.id;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Id;
				if (hotfix != null)
				{
					// The setter bridge is passed this instance and the incoming value, and it
					// decides alone what happens to them.
					hotfix.__Gen_Delegate_Imp8(this, value);
					// This early return is what keeps the field untouched while a setter bridge is
					// active. Without it, the value would also be stored after the bridge ran.
					return;
				}
				// A plain assignment: null and empty strings are stored as given.
				this.id = value;
			}
		}

		/// <summary>
		/// Stored and returned exactly as assigned. No trimming, case folding or null check is
		/// applied.
		/// </summary>
		public string Account
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Account;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp9(this);
				}
				return this.account;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Account;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.account = value;
			}
		}

		/// <summary>
		/// An int with default 0. Any value, including negatives, is accepted on set. Int getters
		/// call the bridge's Imp59 shape and int setters call Imp40, where string ones use Imp9 and
		/// Imp8.
		/// </summary>
		public int ServerId
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_ServerId;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp59(this);
				}
				return this.serverId;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_ServerId;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp40(this, value);
					return;
				}
				this.serverId = value;
			}
		}

		/// <summary>
		/// A long with default 0. The class applies no unit or epoch, so any conversion to a date
		/// belongs to the code that reads it. Long getters call Imp239 and long setters call
		/// Imp788.
		/// </summary>
		public long CreateTime
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_CreateTime;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp239(this);
				}
				return this.createTime;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_CreateTime;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp788(this, value);
					return;
				}
				this.createTime = value;
			}
		}

		/// <summary>
		/// Stored independently of CreateTime and LogoutTime. Nothing here orders the three stamps,
		/// so a login stamp earlier than creation is accepted as is.
		/// </summary>
		public long LoginTime
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_LoginTime;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp239(this);
				}
				return this.loginTime;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_LoginTime;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp788(this, value);
					return;
				}
				this.loginTime = value;
			}
		}

		/// <summary>
		/// Like LoginTime, this is a raw long. A value of 0 is simply the untouched default, since
		/// the constructor writes nothing.
		/// </summary>
		public long LogoutTime
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_LogoutTime;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp239(this);
				}
				return this.logoutTime;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_LogoutTime;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp788(this, value);
					return;
				}
				this.logoutTime = value;
			}
		}

		/// <summary>
		/// Stored exactly as given. There is no length limit and no null guard.
		/// </summary>
		public string Name
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Name;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp9(this);
				}
				return this.name;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Name;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.name = value;
			}
		}

		/// <summary>
		/// No bounds are checked, so 0 is both the default and a storable value. Callers cannot
		/// tell "never set" from "set to 0" through this property alone.
		/// </summary>
		public int Level
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Level;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp59(this);
				}
				return this.level;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Level;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp40(this, value);
					return;
				}
				this.level = value;
			}
		}

		/// <summary>
		/// The setter performs no arithmetic, so overflow can only come from the caller's own sums
		/// before assignment. Negative amounts are stored as given.
		/// </summary>
		public int Diamond
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Diamond;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp59(this);
				}
				return this.diamond;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Diamond;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp40(this, value);
					return;
				}
				this.diamond = value;
			}
		}

		/// <summary>
		/// Same rules as Diamond: a raw int with no clamp, default 0, and no link to any other
		/// counter in this class.
		/// </summary>
		public int Gold
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Gold;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp59(this);
				}
				return this.gold;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Gold;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp40(this, value);
					return;
				}
				this.gold = value;
			}
		}

		/// <summary>
		/// A plain int with default 0. The class does not check it against any table.
		/// </summary>
		public int HeadId
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_HeadId;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp59(this);
				}
				return this.headId;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_HeadId;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp40(this, value);
					return;
				}
				this.headId = value;
			}
		}

		/// <summary>
		/// Returns the stored reference itself, so changes a caller makes through it show up in
		/// later reads. The getter calls the same Imp801 shape as Energy, since both properties are
		/// JsonApModel.
		/// </summary>
		public JsonApModel Ap
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Ap;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp801(this);
				}
				return this.ap;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Ap;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				// Replaces the reference wholesale. The previously held model is not modified or
				// merged.
				this.ap = value;
			}
		}

		/// <summary>
		/// The getter hands out the live dictionary rather than a copy. Adding or removing entries
		/// through the result changes this model's contents directly. The dictionary is null until
		/// assigned.
		/// </summary>
		public Dictionary<int, JsonItemModel> Items
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Items;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp579(this);
				}
				return this.items;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Items;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				// Assigning a new dictionary replaces the old one. Callers still holding the old
				// reference keep editing a collection this model no longer sees.
				this.items = value;
			}
		}

		/// <summary>
		/// An int-keyed dictionary with the same sharing rules as Items. Keys are unique per
		/// dictionary, so adding a duplicate key through the returned reference throws in the
		/// caller.
		/// </summary>
		public Dictionary<int, JsonHeroModel> Heroes
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Heroes;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp802(this);
				}
				return this.heroes;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Heroes;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.heroes = value;
			}
		}

		/// <summary>
		/// An int-keyed dictionary with live-reference semantics. It is null until set.
		/// </summary>
		public Dictionary<int, JsonCardModel> Cards
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Cards;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp803(this);
				}
				return this.cards;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Cards;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.cards = value;
			}
		}

		/// <summary>
		/// The getter calls Imp728, and the setter uses the shared reference-type Imp8 shape.
		/// </summary>
		public Dictionary<int, JsonWeaponModel> Weapons
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Weapons;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp728(this);
				}
				return this.weapons;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Weapons;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.weapons = value;
			}
		}

		/// <summary>
		/// A list, so it keeps order and allows duplicates, unlike the keyed dictionaries above.
		/// The live list is returned.
		/// </summary>
		public List<JsonTeamModel> Teams
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Teams;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp804(this);
				}
				return this.teams;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Teams;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.teams = value;
			}
		}

		/// <summary>
		/// An int-keyed dictionary, null until set. It is stored separately from DreamlandData,
		/// DreamlandAchieve and DreamlandFetch, and nothing here keeps those four consistent with
		/// each other.
		/// </summary>
		public Dictionary<int, JsonDreamlandModel> Dreamlands
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Dreamlands;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp805(this);
				}
				return this.dreamlands;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Dreamlands;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.dreamlands = value;
			}
		}

		/// <summary>
		/// The list reference is returned as held. Callers that iterate it must check for null
		/// first, because the constructor leaves it unset.
		/// </summary>
		public List<JsonMapModel> Maps
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Maps;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp580(this);
				}
				return this.maps;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Maps;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.maps = value;
			}
		}

		/// <summary>
		/// Despite the plural name, this holds a single JsonTaskModel rather than a collection.
		/// </summary>
		public JsonTaskModel Tasks
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Tasks;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp806(this);
				}
				return this.tasks;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Tasks;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.tasks = value;
			}
		}

		/// <summary>
		/// Arrays keep their length once created, but the getter still returns the live array, so
		/// elements can be overwritten in place by any caller.
		/// </summary>
		public string[] DreamlandData
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_DreamlandData;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp109(this);
				}
				return this.dreamlandData;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_DreamlandData;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.dreamlandData = value;
			}
		}

		/// <summary>
		/// A list of ints, returned live. The class does not keep it free of duplicates or sorted.
		/// </summary>
		public List<int> Achievement
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Achievement;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp65(this);
				}
				return this.achievement;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Achievement;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.achievement = value;
			}
		}

		/// <summary>
		/// The outer and inner lists are all separate references. An assigned outer list may
		/// contain null inner entries, and this class does not prevent that.
		/// </summary>
		public List<List<int>> DreamlandAchieve
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_DreamlandAchieve;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp750(this);
				}
				return this.dreamlandAchieve;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_DreamlandAchieve;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.dreamlandAchieve = value;
			}
		}

		/// <summary>
		/// A plain int list. Nothing here relates its entries to Achievement or to AchievePoint.
		/// </summary>
		public List<int> AchieveFetch
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_AchieveFetch;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp65(this);
				}
				return this.achieveFetch;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_AchieveFetch;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.achieveFetch = value;
			}
		}

		/// <summary>
		/// An independent list with the same live-reference and null-default rules as AchieveFetch.
		/// </summary>
		public List<int> DreamlandFetch
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_DreamlandFetch;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp65(this);
				}
				return this.dreamlandFetch;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_DreamlandFetch;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.dreamlandFetch = value;
			}
		}

		/// <summary>
		/// An int-keyed dictionary, null until set. Its getter calls the bridge's Imp807 shape.
		/// </summary>
		public Dictionary<int, JsonSteleModel> Stele
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Stele;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp807(this);
				}
				return this.stele;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Stele;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.stele = value;
			}
		}

		/// <summary>
		/// A single nested model, returned by reference and replaced wholesale on set.
		/// </summary>
		public JsonMailModelBig MailInfo
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_MailInfo;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp808(this);
				}
				return this.mailInfo;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_MailInfo;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.mailInfo = value;
			}
		}

		/// <summary>
		/// A free-form string with no parsing here. Whatever format it carries is interpreted
		/// elsewhere.
		/// </summary>
		public string Guide
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Guide;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp9(this);
				}
				return this.guide;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Guide;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.guide = value;
			}
		}

		/// <summary>
		/// An int list, returned live and null by default.
		/// </summary>
		public List<int> DefeatBoss
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_DefeatBoss;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp65(this);
				}
				return this.defeatBoss;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_DefeatBoss;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.defeatBoss = value;
			}
		}

		/// <summary>
		/// A nested model reference with the same null default and sharing rules as the other
		/// model-typed members.
		/// </summary>
		public JsonVipModel Vip
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Vip;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp809(this);
				}
				return this.vip;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Vip;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.vip = value;
			}
		}

		/// <summary>
		/// A plain int with default 0. It is not computed from Achievement or AchieveFetch.
		/// </summary>
		public int AchievePoint
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_AchievePoint;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp59(this);
				}
				return this.achievePoint;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_AchievePoint;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp40(this, value);
					return;
				}
				this.achievePoint = value;
			}
		}

		/// <summary>
		/// The getter calls Imp810. The setter, like every reference-typed setter here, calls Imp8.
		/// </summary>
		public JsonDrawHeroInfoModel DrawHeroInfo
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_DrawHeroInfo;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp810(this);
				}
				return this.drawHeroInfo;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_DrawHeroInfo;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.drawHeroInfo = value;
			}
		}

		/// <summary>
		/// An int held alone. The class does not check that it matches any entry in Gundam.
		/// </summary>
		public int MainGundam
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_MainGundam;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp59(this);
				}
				return this.mainGundam;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_MainGundam;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp40(this, value);
					return;
				}
				this.mainGundam = value;
			}
		}

		/// <summary>
		/// A list of models, returned live. Its order is whatever the assigner supplied.
		/// </summary>
		public List<JsonGundamModel> Gundam
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Gundam;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp811(this);
				}
				return this.gundam;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Gundam;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.gundam = value;
			}
		}

		/// <summary>
		/// The type name is used exactly as declared. The reference is returned and replaced
		/// without copying.
		/// </summary>
		public JosnEquipListModel Equips
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Equips;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp812(this);
				}
				return this.equips;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Equips;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.equips = value;
			}
		}

		/// <summary>
		/// Same type as Ap but a separate field, so assigning one never changes the other.
		/// </summary>
		public JsonApModel Energy
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Energy;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp801(this);
				}
				return this.energy;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Energy;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.energy = value;
			}
		}

		/// <summary>
		/// A single nested model. It is null until assigned.
		/// </summary>
		public JsonExploreEventModel Explore
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Explore;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp813(this);
				}
				return this.explore;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Explore;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.explore = value;
			}
		}

		/// <summary>
		/// An int-keyed dictionary with live sharing, like the other keyed collections.
		/// </summary>
		public Dictionary<int, JsonStoryModel> StoryInfo
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_StoryInfo;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp814(this);
				}
				return this.storyInfo;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_StoryInfo;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.storyInfo = value;
			}
		}

		/// <summary>
		/// An ordered list of models, returned as the same list instance the model holds.
		/// </summary>
		public List<JsonReplayModel> Replay
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Replay;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp815(this);
				}
				return this.replay;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Replay;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.replay = value;
			}
		}

		/// <summary>
		/// The getter calls Imp725. The stored reference starts null.
		/// </summary>
		public JsonArenaInfoModel ArenaInfo
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_ArenaInfo;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp725(this);
				}
				return this.arenaInfo;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_ArenaInfo;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.arenaInfo = value;
			}
		}

		/// <summary>
		/// A single nested model, stored and returned by reference.
		/// </summary>
		public JsonExpeditionModel Expedition
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Expedition;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp816(this);
				}
				return this.expedition;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Expedition;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.expedition = value;
			}
		}

		/// <summary>
		/// The final property. It is an int list with the same live-reference and null-default
		/// rules as the other int lists.
		/// </summary>
		public List<int> Teaching
		{
			get
			{
				DelegateBridge hotfix = __Hotfix0_get_Teaching;
				if (hotfix != null)
				{
					return hotfix.__Gen_Delegate_Imp65(this);
				}
				return this.teaching;
			}
			set
			{
				DelegateBridge hotfix = __Hotfix0_set_Teaching;
				if (hotfix != null)
				{
					hotfix.__Gen_Delegate_Imp8(this, value);
					return;
				}
				this.teaching = value;
			}
		}

		/// <summary>
		/// The backing fields are hidden from debugger variable views by this attribute, so
		/// inspecting an instance shows the properties instead. A property read there still goes
		/// through any active getter bridge.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string id;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string account;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int serverId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long createTime;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long loginTime;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long logoutTime;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int level;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int diamond;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int gold;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int headId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private JsonApModel ap;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Dictionary<int, JsonItemModel> items;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Dictionary<int, JsonHeroModel> heroes;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Dictionary<int, JsonCardModel> cards;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Dictionary<int, JsonWeaponModel> weapons;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<JsonTeamModel> teams;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Dictionary<int, JsonDreamlandModel> dreamlands;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<JsonMapModel> maps;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private JsonTaskModel tasks;

		/// <summary>
		/// Unlike the lists, this array cannot grow in place. Storing more entries requires
		/// assigning a new array.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string[] dreamlandData;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<int> achievement;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<List<int>> dreamlandAchieve;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<int> achieveFetch;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<int> dreamlandFetch;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Dictionary<int, JsonSteleModel> stele;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private JsonMailModelBig mailInfo;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string guide;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<int> defeatBoss;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private JsonVipModel vip;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int achievePoint;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private JsonDrawHeroInfoModel drawHeroInfo;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int mainGundam;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<JsonGundamModel> gundam;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private JosnEquipListModel equips;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private JsonApModel energy;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private JsonExploreEventModel explore;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Dictionary<int, JsonStoryModel> storyInfo;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<JsonReplayModel> replay;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private JsonArenaInfoModel arenaInfo;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private JsonExpeditionModel expedition;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<int> teaching;

		/// <summary>
		/// A static slot, so one constructor bridge applies to every instance created while it is
		/// set.
		/// </summary>
		private static DelegateBridge _c__Hotfix0_ctor;

		/// <summary>
		/// Each property has its own pair of static slots, one for get and one for set. A bridge
		/// therefore affects that accessor on every instance at once, and the getter and setter
		/// slots can be set or cleared independently.
		/// </summary>
		private static DelegateBridge __Hotfix0_get_Id;

		private static DelegateBridge __Hotfix0_set_Id;

		private static DelegateBridge __Hotfix0_get_Account;

		private static DelegateBridge __Hotfix0_set_Account;

		private static DelegateBridge __Hotfix0_get_ServerId;

		private static DelegateBridge __Hotfix0_set_ServerId;

		private static DelegateBridge __Hotfix0_get_CreateTime;

		private static DelegateBridge __Hotfix0_set_CreateTime;

		private static DelegateBridge __Hotfix0_get_LoginTime;

		private static DelegateBridge __Hotfix0_set_LoginTime;

		private static DelegateBridge __Hotfix0_get_LogoutTime;

		private static DelegateBridge __Hotfix0_set_LogoutTime;

		private static DelegateBridge __Hotfix0_get_Name;

		private static DelegateBridge __Hotfix0_set_Name;

		private static DelegateBridge __Hotfix0_get_Level;

		private static DelegateBridge __Hotfix0_set_Level;

		private static DelegateBridge __Hotfix0_get_Diamond;

		private static DelegateBridge __Hotfix0_set_Diamond;

		private static DelegateBridge __Hotfix0_get_Gold;

		private static DelegateBridge __Hotfix0_set_Gold;

		private static DelegateBridge __Hotfix0_get_HeadId;

		private static DelegateBridge __Hotfix0_set_HeadId;

		/// <summary>
		/// The Ap slots are separate from the Energy slots, even though both properties share a
		/// type.
		/// </summary>
		private static DelegateBridge __Hotfix0_get_Ap;

		private static DelegateBridge __Hotfix0_set_Ap;

		private static DelegateBridge __Hotfix0_get_Items;

		private static DelegateBridge __Hotfix0_set_Items;

		private static DelegateBridge __Hotfix0_get_Heroes;

		private static DelegateBridge __Hotfix0_set_Heroes;

		private static DelegateBridge __Hotfix0_get_Cards;

		private static DelegateBridge __Hotfix0_set_Cards;

		private static DelegateBridge __Hotfix0_get_Weapons;

		private static DelegateBridge __Hotfix0_set_Weapons;

		private static DelegateBridge __Hotfix0_get_Teams;

		private static DelegateBridge __Hotfix0_set_Teams;

		private static DelegateBridge __Hotfix0_get_Dreamlands;

		private static DelegateBridge __Hotfix0_set_Dreamlands;

		private static DelegateBridge __Hotfix0_get_Maps;

		private static DelegateBridge __Hotfix0_set_Maps;

		private static DelegateBridge __Hotfix0_get_Tasks;

		private static DelegateBridge __Hotfix0_set_Tasks;

		private static DelegateBridge __Hotfix0_get_DreamlandData;

		private static DelegateBridge __Hotfix0_set_DreamlandData;

		private static DelegateBridge __Hotfix0_get_Achievement;

		private static DelegateBridge __Hotfix0_set_Achievement;

		private static DelegateBridge __Hotfix0_get_DreamlandAchieve;

		private static DelegateBridge __Hotfix0_set_DreamlandAchieve;

		private static DelegateBridge __Hotfix0_get_AchieveFetch;

		private static DelegateBridge __Hotfix0_set_AchieveFetch;

		private static DelegateBridge __Hotfix0_get_DreamlandFetch;

		private static DelegateBridge __Hotfix0_set_DreamlandFetch;

		private static DelegateBridge __Hotfix0_get_Stele;

		private static DelegateBridge __Hotfix0_set_Stele;

		private static DelegateBridge __Hotfix0_get_MailInfo;

		private static DelegateBridge __Hotfix0_set_MailInfo;

		private static DelegateBridge __Hotfix0_get_Guide;

		private static DelegateBridge __Hotfix0_set_Guide;

		private static DelegateBridge __Hotfix0_get_DefeatBoss;

		private static DelegateBridge __Hotfix0_set_DefeatBoss;

		private static DelegateBridge __Hotfix0_get_Vip;

		private static DelegateBridge __Hotfix0_set_Vip;

		private static DelegateBridge __Hotfix0_get_AchievePoint;

		private static DelegateBridge __Hotfix0_set_AchievePoint;

		private static DelegateBridge __Hotfix0_get_DrawHeroInfo;

		private static DelegateBridge __Hotfix0_set_DrawHeroInfo;

		private static DelegateBridge __Hotfix0_get_MainGundam;

		private static DelegateBridge __Hotfix0_set_MainGundam;

		private static DelegateBridge __Hotfix0_get_Gundam;

		private static DelegateBridge __Hotfix0_set_Gundam;

		private static DelegateBridge __Hotfix0_get_Equips;

		private static DelegateBridge __Hotfix0_set_Equips;

		private static DelegateBridge __Hotfix0_get_Energy;

		private static DelegateBridge __Hotfix0_set_Energy;

		private static DelegateBridge __Hotfix0_get_Explore;

		private static DelegateBridge __Hotfix0_set_Explore;

		private static DelegateBridge __Hotfix0_get_StoryInfo;

		private static DelegateBridge __Hotfix0_set_StoryInfo;

		private static DelegateBridge __Hotfix0_get_Replay;

		private static DelegateBridge __Hotfix0_set_Replay;

		private static DelegateBridge __Hotfix0_get_ArenaInfo;

		private static DelegateBridge __Hotfix0_set_ArenaInfo;

		private static DelegateBridge __Hotfix0_get_Expedition;

		private static DelegateBridge __Hotfix0_set_Expedition;

		private static DelegateBridge __Hotfix0_get_Teaching;

		/// <summary>
		/// This is the last bridge slot. With every slot null, the class behaves as plain
		/// field-backed properties.
		/// </summary>
		private static DelegateBridge __Hotfix0_set_Teaching;
	}
}
