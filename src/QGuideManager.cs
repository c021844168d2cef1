using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JiangHu {
	/// <summary>
	/// 引导管理类.
	/// </summary>
	public class QGuideManager : MonoSingleton<QGuideManager> {       
		#region 数据定义

		/// <summary>
		/// 定位出水花监听的检索传送门按钮索引.
		/// </summary>
		public static List<int> guideMapSelectIndexNeed = new List<int>{9, 13, 59, 75, 77};
		/// <summary>
		/// 小伙伴引导.
		/// </summary>
		public static int guideXiaoHuoBan = 7;
		/// <summary>
		/// 杀boss.
		/// </summary>
		public static int guideKillBoss = 81;
		/// <summary>
		/// 主界面菜单界面索引.
		/// </summary>
		public static List<int> guideMainMenuIndex = new List<int>{3, 4, 81};
		/// <summary>
		/// 石碑引导.
		/// </summary>
		public static int guideShiBei = 3;
		/// <summary>
		/// 先进引导行为.
		/// </summary>
		public static List<int> guideLBC = new List<int>{15, 39, 54, 61};
		/// <summary>
		/// 第二个技能引导.
		/// </summary>
		public static int guideSecondSkill = 37;
		/// <summary>
		/// 发送装备种子.
		/// </summary>
		public static int sendEquipId = 2023;
		/// <summary>
		/// 技能说明引导.
		/// </summary>
		public static int skillHaveIndex = 65;
		/// <summary>
		/// 协程.
		/// </summary>
		private Coroutine cor = null;
		/// <summary>
		/// 引导ui.
		/// </summary>
		private QGuideUICtr uiCtr = null;
		/// <summary>
		/// 当前引导组件.
		/// </summary>
		private Transform traCur = null;
		/// <summary>
		/// 引导辅助.
		/// </summary>
		private QGuideHelp help = null;
		/// <summary>
		/// 高级显示的条件.
		/// </summary>
		private static List<int> hightShowList = new List<int> { 2, 3, 5};
		/// <summary>
		/// 高级显示疑惑.
		/// </summary>
		private int[] second = new int[] {41, 54};
		/// <summary>
		/// 搜索等待时间.
		/// </summary>
		private float speed = 0.05f;
		/// <summary>
		/// 普通引导数据.
		/// </summary>
		private List<TplData> normalDatas = null;
		#endregion

		#region 基础管理.
		/// <summary>
		/// 操作进度.
		/// </summary>
		public void ClearInfo(){
			// Resets progress to a blank state in memory only; nothing is sent to the server.
			// ClearGuide uses uiCtr, so Init must have run first.
			help = new QGuideHelp ();
			if (cor != null) {
				StopCoroutine (cor);
			}
			ClearGuide ();
		}
		/// <summary>
		///完成指引.
		/// </summary>
		public void FinshInfo() {
			// Jumps to the last step id of the current guide type and marks the main tutorial
			// finished, in memory only.
			help.guideId = GetMaxTutorialId ();
			help.SetGuideFinshed (eTplType.Tutorial, true);
			if (cor != null) {
				StopCoroutine (cor);
			}
			ClearGuide ();
		}
		/// <summary>
		/// 加载(从网络读取),会保护重复生成.
		/// </summary>
		/// <param name="_Guide">Guide.</param>
		public void Init(string _Guide){
			// The UI and the network callback are created only on the first call, while help is
			// replaced on every call.
			if (uiCtr == null) {
				MonoSingleton<QNetMng>.Instance.AddEvent (QNetName.CallBack.SetGuideRes, CallBackSetInfo);
				GameObject obj=QLoad.LoadGo(eABType.DreamAndGamePrefab,"GuideUICtr");
				obj=UnityEngine.Object.Instantiate (obj,QTool.GetUIParent());
				uiCtr=obj.GetComponent<QGuideUICtr>();
				uiCtr.Init (SaveProfress);
			}
			help = new QGuideHelp ();
			// "high" gives isHigh with seeOblivionCount 6, one above GetSeeFinshOblivionCount, so
			// SeeOblivion never reaches the letter message. Null or empty input keeps a blank
			// QGuideHelp.
			if (_Guide == "high") {
				help.isHigh = true;
				help.seeOblivionCount = 6;
			} else if (!string.IsNullOrEmpty (_Guide)) {
				try {
					// If this throws, help is still the blank object from above and gets the same
					// values as "high".
					help = QIOHelper.DeserializeObject<QGuideHelp> (_Guide);                    
				} catch {
					help.isHigh = true;
					help.seeOblivionCount = 6;
				}
			}
			Next ();
		}
		/// <summary>
		/// 销毁UI.
		/// </summary>
		public void ClearUI() {
			if (uiCtr != null) {
				UnityEngine.Object.DestroyObject (uiCtr.gameObject);
			}
			uiCtr = null;
		}
		/// <summary>
		/// 触发指引.
		/// </summary>
		/// <returns>The tutorial.</returns>
		/// <param name="_Id">Identifier.</param>
		public bool TriggerTutorial(eTplType _Type){
			// Returns true when the guide was already finished and nothing was started. Otherwise
			// step counting restarts from 0 and is saved before the first step is searched for.
			bool finsh=GetIsFinshed (_Type);
			if (!finsh) {
				help.guideType = _Type;
				help.guideId = 0;
				RequreSaveGuideInfo ();
				Next ();
			}
			return finsh;
		}
		#endregion

		#region GuideManagerDate.cs
		/// <summary>
		/// 显示普通指引.
		/// </summary>
		/// <param name="_Id">Identifier.</param>
		private void ShowNormalGuide(int _Id) {
			TplTutorial tpl;
			// Without network the step is not shown and guideId is left unchanged.
			bool network = MonoSingleton<QApp>.Instance.CheckHaveNet (0);
			if (!network) {
				return;
			}
			help.guideId = _Id;
			tpl = GetTutorial (_Id);
			// Map-event steps keep the traCur that FindUI set to the map item.
			if (tpl.mapEventType == eMapEventType.None) {
				traCur = QTool.FindChildRecursive (tpl.path);
			}
			//显示提示
			uiCtr.Show (tpl, traCur);
			if (help.guideType == eTplType.Tutorial) {
				MonoSingleton<QEventSingleton>.Instance.RunEvent (QEventName.GuideStart, _Id);
			}
			// Types 2, 3 and 5 give the target its own Canvas sorted at CanvasSortOrder.Guide plus
			// a raycaster, so the target takes input directly.
			if (hightShowList.Contains (tpl.type)) {
				ShowHighInfo (tpl, traCur);
			}
			// This runs as FindUI's last step, so that coroutine is ending and must not be stopped
			// later.
			cor = null;
		}
		/// <summary>
		/// 显示高级显示.
		/// </summary>
		/// <param name="tpl">Tpl.</param>
		/// <param name="_Tra">Tra.</param>
		private void ShowHighInfo(TplTutorial tpl, Transform _Tra) {
			// A Canvas that overrides sorting needs its own GraphicRaycaster for its children to
			// receive UI pointer events.
			Canvas canvas = _Tra.GetComponent<Canvas> ();
			if (canvas == null) {
				canvas = _Tra.gameObject.AddComponent<Canvas> ();
			}
			canvas.overrideSorting = true;
			canvas.sortingOrder = CanvasSortOrder.Guide;
			GraphicRaycaster raycaster = _Tra.GetComponent<GraphicRaycaster> ();
			if (raycaster == null) {
				_Tra.gameObject.AddComponent<GraphicRaycaster> ();
			}
			// Type 5 listens for pointer up so PointClick can measure the drag; other types
			// advance on a click.
			if (tpl.type != 5) {
				//监测指引引导卡牌行为
				QEventTriggerListener.GetListener (_Tra.gameObject).onPointerClick += PointClick;
			} else {
				QEventTriggerListener.GetListener(_Tra.gameObject).onPointerUp += PointClick;
			}
		}
		/// <summary>
		/// 卡牌可否拖动.
		/// </summary>
		/// <returns><c>true</c>, if can drag was cardsed, <c>false</c> otherwise.</returns>
		public bool CardCanDrag() {
			// Dragging is allowed unless the current step sets noDrag to 1. It is also allowed
			// when no step row exists.
			bool can = true;
			TplTutorial tpl=GetTutorial(help.guideId);
			if (tpl != null) {
				if (tpl.noDrag==1) {
					can = false;
				}
			}
			return can;
		}
		#endregion

		#region GuideManagerHead.cs
		/// <summary>
		/// 下一步引导.
		/// </summary>
		private void Next(){
			if (help.guideType==eTplType.Tutorial) {
				NextMainGuide ();
			} else {
				NextTriggerGuide ();
			}
		}
		/// <summary>
		/// 下一个教程.
		/// </summary>
		private void NextMainGuide(){
			// The next step is looked up as guideId + 1, so the table needs consecutive ids. If
			// that id has no row, no search starts.
			if (GetIsFinshed (eTplType.Tutorial)) {
				return;
			}
			help.guideId++;
			List<TplData> arr=GetNowDatas ();
			if (arr !=null && help.guideId <= GetMaxTutorialId()) {
				// Only one search coroutine runs at a time.
				if (cor != null) {
					StopCoroutine (cor);
				}
				TplTutorial tut=GetTutorial(help.guideId);
				if (tut!=null) {
					cor = StartCoroutine (FindUI (tut));
				}
			} else {
				// Past the last id: hide, mark finished and save. SaveProfress finds no row for
				// this id, so it does not call Next again.
				uiCtr.Hide ();
				help.SetGuideFinshed (eTplType.Tutorial, true);
				SaveProfress ();
			}
		}
		/// <summary>
		/// 下一个触发指引.
		/// </summary>
		private void NextTriggerGuide(){
			int gid=help.guideId;
			eTplType type=help.guideType;
			bool finsh=GetIsFinshed (type);
			if (!finsh) {
				gid=help.GuideIdAdd();
				List<TplData> arr=GetNowDatas ();
				// Trigger guides also require a positive id.
				if (arr !=null && gid <= GetMaxTutorialId() && 0<gid) {
					if (cor != null) {
						StopCoroutine (cor);
					}
					TplTutorial tut=GetTutorial(gid);
					if (tut!=null) {
						cor = StartCoroutine (FindUI (tut));
					}
				} else {
					uiCtr.Hide ();
					help.SetGuideFinshed (help.guideType, true);
					SaveProfress ();
				}
			}
		}
		/// <summary>
		/// 点击回调.
		/// </summary>
		/// <param name="_PointInfo">Point info.</param>
		private void PointClick(PointerEventData _PointInfo) {
			TplTutorial tpl=GetTutorial(help.guideId);
			if (tpl != null) {
				// Upward drag distance in screen pixels. For type 5 the step advances only if this
				// exceeds DragLength; a release 150 pixels above the press passes when DragLength
				// is 100.
				float offset = _PointInfo.position.y - _PointInfo.pressPosition.y;
				bool checkDrop = BattleActorLeftUICtr.DragLength < offset;
				if ((tpl.type == 5 && checkDrop) || tpl.type != 5) {
					SaveProfress ();
				}
			} else {
				// With no row for the current id the guide is just hidden.
				ClearGuide ();
			}
		}
		/// <summary>
		/// 保存指引.
		/// </summary>
		private void SaveProfress(){
			ClearGuide ();
			// Main tutorial ids from second[0] to second[1] inclusive (41 to 54) are not sent to
			// the server. GuideEnd still fires with [type, id].
			bool second = help.guideType == eTplType.Tutorial && this.second [0] <= help.guideId && help.guideId <= this.second [1];
			if (!second) {
				RequreSaveGuideInfo ();
			}
			MonoSingleton<QEventSingleton>.Instance.RunEvent (QEventName.GuideEnd, new List<int> (){ (int)help.guideType, help.guideId });
			TplTutorial tpl=GetTutorial(help.guideId);
			// Advances only while the current id has a row, which ends the chain after the last
			// step.
			if (tpl != null) {
				Next ();
			}
		}
		/// <summary>
		/// 关闭显示.
		/// </summary>
		private void ClearGuide() {
			if (traCur != null) {
				// Both handlers are removed because which one was added depends on the step type.
				// Removing one that was never added does nothing. Destroy takes effect at the end
				// of the frame.
				QEventTriggerListener.GetListener (traCur.gameObject).onPointerClick -= PointClick;
				QEventTriggerListener.GetListener (traCur.gameObject).onPointerUp -= PointClick;
				Destroy (traCur.gameObject.GetComponent<GraphicRaycaster> ());
				Destroy (traCur.gameObject.GetComponent<Canvas> ());
			}
			uiCtr.Hide();
		}
		/// <summary>
		/// 检测是否显示.
		/// </summary>
		/// <returns><c>true</c>, if is active was checked, <c>false</c> otherwise.</returns>
		/// <param name="_Tra">Tra.</param>
		private bool CheckIsActive(Transform _Tra) {
			if (_Tra == null) {
				return false;
			}
			return _Tra.gameObject.activeInHierarchy;
		}
		/// <summary>
		/// 检测是否是第一个面板.
		/// </summary>
		/// <returns><c>true</c>, if is last panel was checked, <c>false</c> otherwise.</returns>
		/// <param name="_Path">Path.</param>
		public static bool CheckIsLastPanel(string _Path) {
			// Only the first path segment is compared with the top panel, so "A/B/C" checks "A". A
			// path with no '/', or one starting with '/', is compared whole.
			int find=_Path.IndexOf ("/");
			if (0 < find) {
				_Path = _Path.Remove (find);
			}
			return MonoSingleton<QUISingleton>.Instance.GetCurTopPanel().Same(_Path);
		}
		/// <summary>
		/// 寻找物体.
		/// </summary>
		/// <returns>The user interface.</returns>
		/// <param name="tpl">Index.</param>
		private IEnumerator FindUI(TplTutorial tpl){
			string mm = tpl.path;
			Transform com = QTool.FindChildRecursive (mm);
			// Polls every speed seconds (0.05, about 20 times a second) until the path resolves to
			// an active object. When lastShow is 1 it also waits until that root panel is on top.
			// There is no timeout; only StopCoroutine ends the wait.
			while (com == null || !CheckIsActive (com) || (tpl.lastShow == 1 && !CheckIsLastPanel (mm))) {
				com = QTool.FindChildRecursive (mm);
				yield return new WaitForSeconds (speed);
			}
			traCur = com;
			eMapEventType mapEvent = tpl.mapEventType;
			int[] battledEvent = tpl.fightingEvent;
			//地图界面
			if (mapEvent != eMapEventType.None) {
				// Map steps wait for the map item, and the condition also checks traCur, the
				// object found above.
				MapItemUICtr mapUI = MonoSingleton<DreamMapMng>.Instance.GetItemByMapEventType (mapEvent);
				while(mapUI == null || !CheckIsActive (traCur))
				{
					mapUI = MonoSingleton<DreamMapMng>.Instance.GetItemByMapEventType (mapEvent);
					yield return new WaitForSeconds (speed);
				}
				traCur = mapUI.transform;
			}else if (battledEvent != null) {
				//战斗界 回合数为1
				if (battledEvent [0] == 1) {					
					int curRound = MonoSingleton<DreamBattleMng>.Instance.CurRound;
					while (curRound < battledEvent [1] || (battledEvent [1] <= curRound && !CheckIsActive (traCur))) {
						curRound = MonoSingleton<DreamBattleMng>.Instance.CurRound;
						yield return new WaitForSeconds (speed);
						// traCur is fetched again by path each tick so a rebuilt panel is picked
						// up.
						traCur = QTool.FindChildRecursive (mm);
					}
				} else if (battledEvent [0] == 2) {
					//战斗界 战斗次数为2
					int fightingCount=Singleton<DreamPlayerMng>.Instance.GetFightingCount ();
					while (fightingCount < battledEvent [1] || (battledEvent [1] <= fightingCount && !CheckIsActive (traCur))) {
						fightingCount = Singleton<DreamPlayerMng>.Instance.GetFightingCount ();
						yield return new WaitForSeconds (speed);
						traCur = QTool.FindChildRecursive (mm);
					}
				}				
			}
			// ShowNormalGuide looks the target up by path again for non-map steps.
			ShowNormalGuide (tpl.id);
		}
		/// <summary>
		/// 获取地图数据.
		/// </summary>
		/// <returns>The map data.</returns>
		public string GetMapData() {
			// Returns an empty string when the asset is missing.
			TextAsset asset = QLoad.LoadTex (eABType.Guide, "mapInfo");
			if (asset != null) {
				return asset.text;
			}
			return string.Empty;
		}
		#endregion

		#region GuideManagerNet.cs
		/// <summary>
		/// 是否正在指引.
		/// </summary>
		/// <returns><c>true</c>, if guiding was ised, <c>false</c> otherwise.</returns>
		/// <param name="_Id">Identifier.</param>
		/// <param name="_Type">Type.</param>
		public bool Guiding(int _Id,eTplType _Type=eTplType.Tutorial) {
			return help.Guiding (_Id, _Type);
		}
		/// <summary>
		/// 网络保存回调.
		/// </summary>
		/// <param name="_Token">Token.</param>
		private void CallBackSetInfo(JToken _Token) {
		}
		/// <summary>
		/// 请求保存进度数据.
		/// 为空则保存当前进度.
		/// </summary>
		/// <returns><c>true</c>, if info was requred, <c>false</c> otherwise.</returns>
		/// <param name="_Info">Info.</param>
		public void RequreSaveGuideInfo(QGuideHelp _Info=null) {
			QGuideHelp info = _Info != null ? _Info : help;
			string inputInfo = QIOHelper.SerializeObject (info);
			QNetInput<string> input = new QNetInput<string> (inputInfo);
			// The same JSON is stored on the local player model before the request is sent.
			// CallBackSetInfo does nothing with the reply.
			Singleton<GamePlayerMng>.Instance.model.Guide = inputInfo;
			MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.SetGuideReq,input);
		}
		#endregion

		#region GuideManagerTutorial.cs
		/// <summary>
		/// 获取保存信息.
		/// </summary>
		/// <returns>The guide info string.</returns>
		public string GetGuideInfoStr(){
			string info=QIOHelper.SerializeObject (help);
			return info;
		}
		/// <summary>
		/// 获取引导信息.
		/// </summary>
		/// <returns>The guide info obj.</returns>
		public QGuideHelp GetGuideInfoObj() {
			return help;
		}
		/// <summary>
		/// 开启游戏系统.
		/// </summary>
		/// <param name="_Sys">Sys.</param>
		public void OpenGameSysInfo(eTplType _Sys) {
			if (!help.GetIsOpen (_Sys)) {
				help.SetSystemFinshed (_Sys, true);
				RequreSaveGuideInfo ();
			}
		}
		/// <summary>
		/// 获取结束疑惑引导.
		/// </summary>
		public int GetSeeFinshOblivionCount() {
			return 5;
		}
		/// <summary>
		/// 疑惑.
		/// </summary>
		public void SeeOblivion() {
			// Saves while the count after increment is at most 6. The weapon system opens and the
			// message shows only when the count equals 5, which is the fifth call when starting
			// from 0.
			help.seeOblivionCount++;
			if (help.seeOblivionCount <= GetSeeFinshOblivionCount() + 1) {
				RequreSaveGuideInfo ();
			}
			if(GetSeeFinshOblivionCount() == help.seeOblivionCount){
				OpenGameSysInfo (eTplType.Tutorial_Weapon);
				MonoSingleton<DialogMng>.Instance.ShowInfo ("在少年没有察觉时，欧冶子往少年的行囊中塞了一封信");
			}
		}
		/// <summary>
		/// 是否已经开启.
		/// </summary>
		/// <returns><c>true</c>, if opened game sys was ised, <c>false</c> otherwise.</returns>
		/// <param name="_Type">Type.</param>
		public bool IsOpenedGameSys(eTplType _Type) {
			return help.GetIsOpen (_Type);
		}
		/// <summary>
		/// 获取当前数据.
		/// </summary>
		/// <returns>The now datas.</returns>
		private List<TplData> GetNowDatas() {
			// Fetched again on every call; the table depends on help.guideType.
			normalDatas = MonoSingleton<TplTool>.Instance.GetTplDatas (help.guideType);
			return normalDatas;
		}
		/// <summary>
		/// 获取特殊步骤.
		/// </summary>
		/// <returns>The special user interface.</returns>
		/// <param name="_Id">Identifier.</param>
		private TplTutorial GetTutorial(int _Id) {
			TplTutorial tpl = null;
			List<TplData> arr = GetNowDatas ();
			// Linear search; the result is null when the id is absent or the row is not a
			// TplTutorial.
			for (int i = 0; i < arr.Count; i++) {
				if (arr [i].id == _Id) {
					tpl=arr[i] as TplTutorial;
					break;
				}
			}
			return tpl;
		}
		/// <summary>
		/// 获取最大的指引id.
		/// </summary>
		/// <returns>The max tutorial identifier.</returns>
		private int GetMaxTutorialId(){
			// Takes the last row's id, so the table must be ordered by id. An empty table gives 0
			// through the catch.
			int leng = GetNowDatas ().Count;
			int id;
			try {
				id=GetNowDatas()[leng-1].id;
			} catch {
				id = 0;
			}
			return id;
		}
		/// <summary>
		/// 是否已完成.
		/// </summary>
		/// <returns><c>true</c> if finished; otherwise, <c>false</c>.</returns>
		/// <param name="_Type">Type.</param>
		public bool GetIsFinshed(eTplType _Type) {
			return help.GetIsFinshed (_Type);
		}
		#endregion

		#region GuideManagerTriggerSpecial.cs
		/// <summary>
		/// 见到卡牌.
		/// </summary>
		/// <param name="_CardId">Card identifier.</param>
		public void SeeCard(int _CardId){
			// Saves only on the first sighting, so SeeCards with n new ids sends n save requests.
			if (!help.seeCards.Contains (_CardId)) {
				help.seeCards.Add (_CardId);
				RequreSaveGuideInfo ();
			}
		}
		/// <summary>
		/// 见到卡牌集合.
		/// </summary>
		/// <param name="_Cards">Cards.</param>
		public void SeeCards(List<int> _Cards) {
			for (int i = 0; i < _Cards.Count; i++) {
				SeeCard (_Cards [i]);
			}
		}
		/// <summary>
		/// 是否见过卡牌.
		/// </summary>
		/// <returns><c>true</c>, if see true was seed, <c>false</c> otherwise.</returns>
		/// <param name="_CardId">Card identifier.</param>
		public bool IsSeeCard(int _CardId) {
			// isHigh players count every card as seen. Otherwise XianJin cards and cards whose
			// origin is not 1 count as seen.
			bool see=help.seeCards.Contains (_CardId) || help.isHigh;
			if (!see) {
				CardModel card = Singleton<CardLoadMng>.Instance.GetCard (_CardId);
				see = card.GetCardType () == eCardType.XianJin || card.Tpl.origin != 1;
			}
			return see;
		}
		#endregion
	}
}
