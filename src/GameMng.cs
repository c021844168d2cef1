/*
 * Sets up and runs the main game scene. Enter loads scene resources, templates and UI bundles in
 * that order, moving the loading bar from 0.5 to 1.0. It then opens the main menu and, depending
 * on the GameData passed in, may show a dream or activity window. The first entry also runs Init,
 * which registers the server-push handlers with QNetMng. Each handler reads named fields from its
 * JToken payload and writes them into the GamePlayerMng model, sometimes also firing a UI event or
 * opening a window.
 */
using UnityEngine;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using Newtonsoft.Json.Linq;
namespace JiangHu
{
	public class GameMng : MonoSingleton<GameMng>,ISceneCtr
	{
		/// <summary>
		/// Set on the first Init and never cleared, so later Enter calls skip handler registration
		/// and the DreamMapMng and QApp startup calls.
		/// </summary>
		bool inited = false;
		void Init()
		{
			if (!inited)
			{
				inited = true;
				RegisterServerEvent ();
				MonoSingleton<DreamMapMng>.Instance.Init ();
				MonoSingleton<QApp> .Instance.IeStartRequre ();
			}
		}
		public void Enter(ISceneData _Data)
		{
			// The loading bar is split by phase: templates fill 0.5–0.75 and UI bundles fill
			// 0.75–1.0. For example, a template progress of 0.4 shows 0.5 + 0.4 × 0.25 = 0.6.
			MonoSingleton<QResourceMng>.Instance.LoadScenesRes(eSceneType.Game,()=>{
				Singleton<LoadingMng>.Instance.StartLoading(false);
				Singleton<LoadingMng>.Instance.UpdtaeProgress(0.5f,string.Empty);
				MonoSingleton<TplTool> .Instance.StartLoading( (float progress)=>{ 
						Singleton<LoadingMng>.Instance.UpdtaeProgress(0.5f+progress*0.25f,string.Empty);
					} ,() =>{ 
						// Runs only after templates finish loading, so handler registration and
						// player setup follow template data.
						Init();
						// If _Data is null or another ISceneData type, data is null, so player
						// init and the dream and activity branches are skipped.
						GameData data = _Data as GameData;
						if (data!=null && data.play!=null)
						{
							Singleton<GamePlayerMng>.Instance.Init (data.play);
						}
						MonoSingleton<QUISingleton>.Instance.LoadABProgrss(eSceneType.Game,(float _Progress) => {
							Singleton<LoadingMng>.Instance.UpdtaeProgress(0.75f+0.25f*_Progress,string.Empty);
						},()=>{
							MonoSingleton<QUISingleton>.Instance.OpenWindow(eABType.GamePrefab,QUIName_Game.MainMenuUICtr.ToString());
							if (data != null)
							{
								// dreamid defaults to -1, so any value of 0 or more reopens that
								// dream, flagged when arriving from TutorialBattling. Otherwise
								// the activity window opens only on arrival from Login with the
								// Tutorial guide finished.
								if (-1<data.dreamid)
								{
									DreamModelSelectUICtr.ShowInfo(data.dreamid,data.preType==eSceneType.TutorialBattling);
								}
								else if (data.preType == eSceneType.Login) 
								{
									bool b = MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial);
									if (b) 
									{
										ActivityUICtr.OpenActivity ();
									}
								}
							}
							// Runs after the main menu opens, whether or not data is null.
							MonoSingleton<QApp>.Instance.CheckHaveNet(2);
						});
					} );
				},LoadMode.Process);
		}
		public void Exit ()
		{
			
		}
		public void StartDream(IDreamData data)
		{
			// Entry needs the cost to be at most the current AP. With a cost of 5, AP 5 enters the
			// Dream scene, while AP 4 shows ApLessUICtr with the same data.
			if (JsonApModel.dreamUse <= Singleton<GamePlayerMng>.Instance.model.Ap.Num) 
			{
				MonoSingleton<QApp>.Instance.EnterScene (eSceneType.Dream,data);
			} else 
			{
				ApLessUICtr.Show (data);
			}
		}
		void DelChangeGoldRes(JToken _Token)
		{
			int gold = (int)_Token ["Gold"];
			Singleton<GamePlayerMng> .Instance.OpGold (gold);
		}
		void DelChangeDiamondRes(JToken _Token)
		{
			int diamonad = (int)_Token ["Diamond"];
			Singleton<GamePlayerMng> .Instance.OpDammon (diamonad);
			MonoSingleton<QEventSingleton>.Instance.RunEvent (QEventName.diammonUpdate);
		}
		void DelChangeDreamlandRes(JToken _Token)
		{
			Dictionary<int,JsonDreamlandModel> dreandMaps = _Token ["DreamlandsData"].ToObject <Dictionary<int,JsonDreamlandModel>> ();
			Singleton<GamePlayerMng> .Instance.model.Dreamlands = dreandMaps;
		}
		void DelChangeAPRes(JToken _Token)
		{
			JsonApModel ap = _Token ["AP"].ToObject <JsonApModel> ();
			// Read before SetAp so the difference is the change. For example, 10 to 13 passes +3,
			// and a drop passes a negative value.
			int oldApNum = Singleton<GamePlayerMng> .Instance.model.Ap.Num;
			Singleton<GamePlayerMng> .Instance.SetAp (ap);
			int add = ap.Num - oldApNum;
			MonoSingleton<DreamMapMng>.Instance.SetChangeAp (add);
		}
		void DelAddItem(JToken _Token)
		{
			List<JsonItemModel> list = _Token ["Items"].ToObject <List<JsonItemModel>> ();
			Singleton<GamePlayerMng>.Instance.AddGood (list);
			bool upddate = false;
			// The null check sits in the loop condition, so a null Items list fires no event. The
			// loop stops at the first hero reel found.
			for (int i = 0; list != null && i < list.Count; ++i) 
			{
				if (list [i].Tpl != null && list [i].Tpl.IsHeroReel ()) 
				{
					upddate = true;
					break;
				}
			}
			if (upddate) 
			{
				MonoSingleton<QEventSingleton>.Instance.RunEvent (QEventName.reelUpdate);
			}
			// This guide check runs after every add, whether or not a reel was added.
			if (ShiBeiCardUICtr.HaveInfo ()) 
			{
				MonoSingleton<QGuideManager>.Instance.OpenGameSysInfo (eTplType.Tutorial_ShiBei1);
			}
		}
		void DelRemoveItem(JToken _Token)
		{
			List<JsonItemModel> list = _Token ["Items"].ToObject <List<JsonItemModel>> ();
			Singleton<GamePlayerMng>.Instance.RemoveGood (list);
			bool upddate = false;
			for (int i = 0; list != null && i < list.Count; ++i) 
			{
				if (list [i].Tpl != null && list [i].Tpl.IsHeroReel()) 
				{
					upddate = true;
					break;
				}
			}
			if (upddate) 
			{
				MonoSingleton<QEventSingleton>.Instance.RunEvent (QEventName.reelUpdate);
			} 
		}
		void DelAddMap(JToken _Token)
		{
			List<JsonMapModel> list = _Token ["Maps"].ToObject <List<JsonMapModel>> ();
			// The flag is false here and true in DelRemoveMap; that value is all that separates
			// adding maps from removing them.
			Singleton<GamePlayerMng>.Instance.OpMap (list,false);
		}
		void DelRemoveMap(JToken _Token)
		{
			// Removal reads the "NewMaps" key, not "Maps".
			List<JsonMapModel> list = _Token ["NewMaps"].ToObject <List<JsonMapModel>> ();
			Singleton<GamePlayerMng>.Instance.OpMap (list,true);
		}
		void DelAddHeroRes(JToken _Token)
		{
			JToken heroObj = _Token ["Hero"];
			JsonHeroModel hero = heroObj.ToObject<JsonHeroModel> ();
			Singleton<GamePlayerMng>.Instance.UpdateHero(hero);
			Singleton<GamePlayerMng>.Instance.UpdateTalent ();
			// Shown only after the hero and talents are updated in the model.
			HeroShowUICtr.ShowNormal (hero.Tid);
		}
		void DelGetMail(JToken _Token)
		{
			List<JsonMailModel> list = _Token ["MailDetail"].ToObject <List<JsonMailModel>> ();
			// Appends to the existing mail list without checking for entries already present.
			Singleton<GamePlayerMng>.Instance.model.MailInfo.Mail.AddRange (list);
		}
		void FirstLootAwardRes(JToken _Token)
		{
			JsonItemModel item = _Token ["Item"].ToObject <JsonItemModel> ();
			MonoSingleton<DreamMapMng>.Instance.FirstPassDream (item);
		}
		void DelGetRewardCallBack(JToken _Token)
		{
			List<JsonItemModel> itemGroup = _Token ["ItemGroup"].ToObject <List<JsonItemModel>> ();
			List<JsonMapModel> mapGroup = _Token ["MapGroup"].ToObject <List<JsonMapModel>> ();
			List<JsonEquipModel> eqitGroup = _Token ["EquipGroup"].ToObject <List<JsonEquipModel>> ();

			// During a dream, only items and maps are animated; the equipment group is passed only
			// to the normal reward window.
			if (MonoSingleton<DreamMapMng>.Instance.OnDreaming()) 
			{
				MonoSingleton<DreamMapMng> .Instance.AddGoodAnim (itemGroup,mapGroup);
			} 
			else 
			{
				GetNormalRewardUICtr.NormalShowInfo (itemGroup,mapGroup,eqitGroup);
			}
		}
		void DelDefeatBoss(JToken _Token)
		{
			List<int> list = _Token ["DefeatBoss"].ToObject <List<int>> ();
			// Replaces the whole defeated-boss list rather than merging.
			Singleton<GamePlayerMng>.Instance.model.DefeatBoss = list;
		}
		void DelStoryInfoChangeRes(JToken _Token)
		{
			Dictionary<int,JsonStoryModel> stroyInfo = _Token ["Story"].ToObject <Dictionary<int,JsonStoryModel>> ();
			Singleton<GamePlayerMng>.Instance.UpdateStroy (stroyInfo);
		}
		void UpdateReplayRes(JToken _Token)
		{
			List<JsonReplayModel> replay = _Token ["Replay"].ToObject <List<JsonReplayModel>> ();
			Singleton<GamePlayerMng>.Instance.UpdateReplay (replay);
		}
		void UpdateRobotExp(JToken _Token)
		{
			int id = _Token ["GundamIndex"].ToObject<int> ();
			int lv = _Token ["GundamLevel"].ToObject<int> ();
			int exp = _Token ["GundamExp"].ToObject<int> ();
			// An unknown id is ignored, and the parsed level and exp are dropped.
			JsonGundamModel gundam = Singleton<GamePlayerMng>.Instance.GetGundamById (id);
			if (gundam != null) 
			{
				gundam.UpdateExp (lv, exp);
			}
		}

		/// <summary>
		/// Binds each server callback name to one handler. ProgressChangeRes feeds the dreamland
		/// data, and AddExpRes feeds the robot exp update.
		/// </summary>
		void RegisterServerEvent()
		{
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.GetAwardRes, DelGetRewardCallBack);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.FirstLootAwardRes, FirstLootAwardRes);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.ChangeGoldRes, DelChangeGoldRes);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.ChangeDiamondRes, DelChangeDiamondRes);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.ChangeAPRes, DelChangeAPRes);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.AddItemRes, DelAddItem);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.RemoveItemRes, DelRemoveItem);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.AddMapRes, DelAddMap);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.RemoveMapsRes, DelRemoveMap);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.AddHeroRes, DelAddHeroRes);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.AddMailRes, DelGetMail);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.ProgressChangeRes, DelChangeDreamlandRes);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.DefeatBoss, DelDefeatBoss);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.UpdateReplayRes, UpdateReplayRes);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.AddExpRes, UpdateRobotExp);
			MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.StoryInfoChangeRes, DelStoryInfoChangeRes);
		}
	}

	/// <summary>
	/// Parameters passed to GameMng.Enter. A dreamid of -1 means no dream to reopen, and preType is
	/// the scene the player came from.
	/// </summary>
	public class GameData:ISceneData
	{
		public int dreamid = -1;
		public JsonPlayerModel play;
		public eSceneType preType;
	}

}
