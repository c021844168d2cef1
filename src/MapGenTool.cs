/*
 * Builds a random map of 24 cells in rows of 4, 5, 6, 5 and 4 for one dream floor, then places a
 * start, an end and an event on each valid cell. Init or ResetMapInfo runs InitMapData, which
 * creates the cells and links each cell's candidate neighbours. It then disables cells while the
 * rest stay connected, colours a few cells, and picks a start. A breadth-first walk from the start
 * sets real links and distances, the end goes to a farthest cell, and events and battle stats
 * follow. All randomness comes from the floor random of dreamInfo, so Init must run before any
 * generation step. dicCur, the start and end cells and the hero pools are shared by these steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
	public class MapGenTool
	{
		/// <summary>
		/// Returns the live dictionary used by generation, not a copy.
		/// </summary>
		public Dictionary<MapItemPos, MapItemData> DicMapInfo
		{
			get
			{
				return this.dicCur;
			}
		}

		/// <summary>
		/// Cell count of each row, by row index: 4+5+6+5+4 gives 24 cells.
		/// </summary>
		public static int[] MaxMap
		{
			get
			{
				return MapGenTool.maxMap;
			}
		}

		public MapGenTool()
		{
			// Target count of valid cells, so SetMapVaildMapItem tries to disable 24 - 18 = 6
			// cells.
			this.validMapItemLenth = 18;
			this.canRangeHero = new List<int>();
			this.canCanMinions = new List<int>();
			this.haveRangeId = new List<int>();
			this.haveMainId = new List<int>();
		}

		/// <summary>
		/// Creates the collections that Clear later empties, so this must run before ResetMapInfo.
		/// MapEventGenMng is reset with the main-hero count before any event is drawn.
		/// </summary>
		public void Init(DreamInfo _DreamInfo, bool _NoFighting)
		{
			this.dicCur = new Dictionary<MapItemPos, MapItemData>();
			this.listEdageInfo = new List<MapItemEdage>();
			this.dreamInfo = _DreamInfo;
			this.noFighting = _NoFighting;
			Singleton<MapEventGenMng>.Instance.Reset(_DreamInfo.GetMainHeroLength());
			this.InitMapData();
		}

		public void ResetMapInfo(DreamInfo _DreamInfo, bool _NoFighting)
		{
			this.Clear();
			this.dreamInfo = _DreamInfo;
			this.noFighting = _NoFighting;
			Singleton<MapEventGenMng>.Instance.Reset(_DreamInfo.GetMainHeroLength());
			this.InitMapData();
		}

		private void Clear()
		{
			this.dreamInfo = null;
			this.noFighting = false;
			this.startPointData = null;
			this.endPointData = null;
			this.dicCur.Clear();
			this.listEdageInfo.Clear();
			this.canCanMinions.Clear();
			this.canRangeHero.Clear();
			this.haveMainId.Clear();
			this.haveRangeId.Clear();
		}

		/// <summary>
		/// Throws KeyNotFoundException for a position outside the grid.
		/// </summary>
		public MapItemData GetItemData(MapItemPos _Pos)
		{
			return this.dicCur[_Pos];
		}

		public bool GetEndPointOpen()
		{
			// The end counts as open once its boss event reaches FinshSusNoClick. This needs a
			// generated map, since endPointData is set by SetEndPoint.
			return this.endPointData.EventData != null && this.endPointData.EventData.State == eMapEventState.FinshSusNoClick;
		}

		public MapItemData GetEndData()
		{
			return this.endPointData;
		}

		/// <summary>
		/// Returns true only the first time a given edge to a valid real neighbour is asked for.
		/// Later requests find it in listEdageInfo and return false, so each edge is handed out
		/// once. Whether the reverse pair counts as the same edge depends on how MapItemEdage
		/// compares. (-1,-1) means no real neighbour in that direction.
		/// </summary>
		public bool GetEdageInfo(MapItemPos _Pos, eMapDir _Dir)
		{
			MapItemData mapItemData = this.dicCur[_Pos];
			MapItemPos realNeighbours = mapItemData.GetRealNeighbours(_Dir);
			bool result = false;
			if (realNeighbours != new MapItemPos(-1, -1))
			{
				MapItemData mapItemData2 = this.dicCur[realNeighbours];
				result = mapItemData2.Valid;
				if (result)
				{
					MapItemEdage item = new MapItemEdage(_Pos, realNeighbours);
					if (!this.listEdageInfo.Contains(item))
					{
						this.listEdageInfo.Add(item);
					}
					else
					{
						result = false;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Gives -1 when the next row is narrower. Row 2 (6 cells) against row 3 (5) gives -1, row
		/// 0 (4) against row 1 (5) gives 0, and the last row gives 0.
		/// </summary>
		public int GetTopOffest(int _Row)
		{
			if (MapGenTool.maxMap.Length - 1 <= _Row)
			{
				return 0;
			}
			int num = MapGenTool.maxMap[_Row];
			int num2 = MapGenTool.maxMap[_Row + 1];
			if (num2 < num)
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Gives -1 when the previous row is narrower. Row 1 (5) against row 0 (4) gives -1, row 3
		/// (5) against row 2 (6) gives 0, and row 0 gives 0.
		/// </summary>
		public int GetBottomOffest(int _Row)
		{
			if (_Row < 1)
			{
				return 0;
			}
			int num = MapGenTool.maxMap[_Row];
			int num2 = MapGenTool.maxMap[_Row - 1];
			if (num2 < num)
			{
				return -1;
			}
			return 0;
		}

		private void InitMapData()
		{
			for (int i = MapGenTool.maxMap.Length - 1; 0 <= i; i--)
			{
				for (int j = 0; j < MapGenTool.maxMap[i]; j++)
				{
					MapItemPos mapItemPos = new MapItemPos(i, j);
					MapItemData value = new MapItemData(mapItemPos);
					this.dicCur.Add(mapItemPos, value);
				}
			}
			// Neighbours are linked only after every cell exists, because SetCanNeighbours looks
			// them up in the full dictionary.
			foreach (KeyValuePair<MapItemPos, MapItemData> keyValuePair in this.dicCur)
			{
				this.dicCur[keyValuePair.Key].SetCanNeighbours(this.dicCur);
			}
			// The order matters: a start needs valid cells, distances need the start, the end
			// needs distances, and the battle stats need the events placed first.
			this.SetMapVaildMapItem();
			this.RandomItemColor();
			this.SetStartPoint();
			this.DesignPath();
			this.SetEndPoint();
			this.SetMapBaseEventInfo();
			this.SetMapBattleEvent();
		}

		private void RandomItemColor()
		{
			System.Random range = this.GetRange();
			// Next excludes its upper bound, so 8 to 12 distinct valid cells get coloured. The
			// loop ends only once that many are found, so it relies on at least 12 valid cells.
			int num = range.Next(8, 13);
			List<MapItemPos> list = new List<MapItemPos>();
			while (list.Count < num)
			{
				int row = range.Next(0, MapGenTool.maxMap.Length);
				int minValue = range.Next(0, MapGenTool.maxMap[row]);
				MapItemPos item = new MapItemPos(row, minValue);
				if (this.dicCur[item].Valid && !list.Contains(item))
				{
					list.Add(item);
				}
			}
			foreach (KeyValuePair<MapItemPos, MapItemData> keyValuePair in this.dicCur)
			{
				if (list.Contains(keyValuePair.Key))
				{
					this.dicCur[keyValuePair.Key].SetColor(true);
				}
				else
				{
					this.dicCur[keyValuePair.Key].SetColor(false);
				}
			}
		}

		/// <summary>
		/// Disables random valid cells one at a time and keeps a removal only if MapIsEffect still
		/// finds the map whole. Otherwise the cell is restored and recorded in noEffectPos so it is
		/// not tried again. With 24 cells, 6 removals are wanted. The cap of 100 tries can leave
		/// more than 18 valid cells.
		/// </summary>
		private void SetMapVaildMapItem()
		{
			if (this.noEffectPos == null)
			{
				this.noEffectPos = new List<MapItemPos>();
			}
			else
			{
				this.noEffectPos.Clear();
			}
			int num = this.dicCur.Count;
			int num2 = num - this.validMapItemLenth;
			System.Random range = this.GetRange();
			if (0 < num2)
			{
				int num3 = 0;
				while (0 < num2 && num3 < 100)
				{
					num3++;
					int row = range.Next(0, MapGenTool.maxMap.Length);
					int minValue = range.Next(0, MapGenTool.maxMap[row]);
					MapItemPos item = new MapItemPos(row, minValue);
					if (!this.noEffectPos.Contains(item) && this.dicCur[item].Valid)
					{
						MapItemData mapItemData = this.dicCur[item];
						mapItemData.SetValid(false);
						num2--;
						bool flag = this.MapIsEffect();
						if (!flag)
						{
							this.noEffectPos.Add(item);
							mapItemData.SetValid(true);
							num2++;
						}
					}
				}
			}
			else
			{
				Debug.LogError("有效的方块比总数还要大，什么情况？");
			}
		}

		/// <summary>
		/// Draws random cells until a valid one appears. The start has distance 1, so the distances
		/// in DesignPath count cells along the path.
		/// </summary>
		private void SetStartPoint()
		{
			System.Random range = this.GetRange();
			MapItemPos item = default(MapItemPos);
			do
			{
				int row = range.Next(0, MapGenTool.maxMap.Length);
				int minValue = range.Next(0, MapGenTool.maxMap[row]);
				item = new MapItemPos(row, minValue);
			}
			while (!this.dicCur[item].Valid);
			this.startPointData = this.dicCur[item];
			this.startPointData.SetDistance(1);
		}

		/// <summary>
		/// Runs a breadth-first walk from the start over valid cells. A real link is set only when
		/// a cell is first discovered, so the real links form a tree, and each distance is the
		/// parent's distance plus one. Invalid cells are marked as visited but never expanded. Old
		/// real links are cleared first, so the walk can be run again.
		/// </summary>
		public void DesignPath()
		{
			MapItemPos item = this.startPointData.Pos;
			List<MapItemPos> list = new List<MapItemPos>();
			list.Add(item);
			Queue<MapItemPos> queue = new Queue<MapItemPos>();
			queue.Enqueue(item);
			foreach (KeyValuePair<MapItemPos, MapItemData> keyValuePair in this.dicCur)
			{
				keyValuePair.Value.ClearRealNeigbours();
			}
			while (0 < queue.Count)
			{
				MapItemPos key = queue.Dequeue();
				MapItemData mapItemData = this.dicCur[key];
				MapItemPos item2 = default(MapItemPos);
				MapItemData mapItemData2 = null;
				Dictionary<eMapDir, MapItemPos> canNeighbours = mapItemData.GetCanNeighbours();
				foreach (KeyValuePair<eMapDir, MapItemPos> keyValuePair2 in canNeighbours)
				{
					MapItemData mapItemData3 = this.dicCur[keyValuePair2.Value];
					item2 = mapItemData3.Pos;
					mapItemData2 = this.dicCur[item2];
					if (!mapItemData3.Valid)
					{
						if (!list.Contains(item2))
						{
							list.Add(item2);
						}
					}
					else if (!list.Contains(item2))
					{
						list.Add(item2);
						queue.Enqueue(item2);
						mapItemData.SetRealNeighbours(keyValuePair2.Key, mapItemData2.Pos);
						// The link is stored from both ends, using the opposite direction on the
						// neighbour.
						mapItemData2.SetRealNeighbours(this.TransMapDir(keyValuePair2.Key), mapItemData.Pos);
						mapItemData2.SetDistance(mapItemData.Distance + 1);
					}
				}
			}
		}

		/// <summary>
		/// Picks at random among all cells that share the greatest distance. For example, if two
		/// cells have distance 7 and none has more, one of those two becomes the end.
		/// </summary>
		private void SetEndPoint()
		{
			MapItemPos item = new MapItemPos(0, 0);
			int num = 0;
			foreach (KeyValuePair<MapItemPos, MapItemData> keyValuePair in this.dicCur)
			{
				if (num < keyValuePair.Value.Distance)
				{
					num = keyValuePair.Value.Distance;
				}
			}
			List<MapItemPos> list = new List<MapItemPos>();
			foreach (KeyValuePair<MapItemPos, MapItemData> keyValuePair2 in this.dicCur)
			{
				if (keyValuePair2.Value.Distance == num)
				{
					list.Add(keyValuePair2.Key);
				}
			}
			int index = this.GetRange().Next(0, list.Count);
			item = list[index];
			this.SetEndPos(item);
		}

		public void SetEndPos(MapItemPos pos)
		{
			this.endPointData = this.dicCur[pos];
		}

		public void SetStartPos(MapItemPos pos)
		{
			this.startPointData = this.dicCur[pos];
		}

		public MapItemPos GetStartPos()
		{
			return this.startPointData.Pos;
		}

		/// <summary>
		/// Dreamland 2 gets a bonfire, dreamland 4 a stele, and every other id gets no special
		/// event.
		/// </summary>
		private eMapEventType GetSpecialEvent(int _Dreamid)
		{
			eMapEventType result = eMapEventType.None;
			switch (_Dreamid)
			{
			case 2:
				result = eMapEventType.Bonfire;
				break;
			case 4:
				result = eMapEventType.Stele;
				break;
			}
			return result;
		}

		/// <summary>
		/// Collects the valid cells other than the start and end, then takes 10 indices from
		/// QTool.RangeIntMore. Slots 0-3 become Fighting, 4-6 RangeHero, 7 Hospital, 8
		/// BusinessPeople, and 9 the dreamland's special event. Every other candidate then gets a
		/// random event. With 18 valid cells there are 16 candidates, so 6 or 7 events are random.
		/// </summary>
		private void SetMapBaseEventInfo()
		{
			List<MapItemData> list = new List<MapItemData>();
			foreach (KeyValuePair<MapItemPos, MapItemData> keyValuePair in this.dicCur)
			{
				if (keyValuePair.Value.Valid)
				{
					if (!(keyValuePair.Key == this.startPointData.Pos) && !(keyValuePair.Key == this.endPointData.Pos))
					{
						list.Add(this.dicCur[keyValuePair.Key]);
					}
				}
			}
			System.Random range = this.GetRange();
			List<int> list2 = QTool.RangeIntMore(list.Count, 10, range);
			for (int i = 0; i < 4; i++)
			{
				MapItemData mapItemData = list[list2[i]];
				mapItemData.SetEventData(Singleton<MapEventGenMng>.Instance.GetEvent(eMapEventType.Fighting));
			}
			for (int j = 4; j < 7; j++)
			{
				MapItemData mapItemData2 = list[list2[j]];
				mapItemData2.SetEventData(Singleton<MapEventGenMng>.Instance.GetEvent(eMapEventType.RangeHero));
			}
			MapItemData mapItemData3 = list[list2[7]];
			MapItemData mapItemData4 = list[list2[8]];
			MapItemData mapItemData5 = list[list2[9]];
			mapItemData3.SetEventData(Singleton<MapEventGenMng>.Instance.GetEvent(eMapEventType.Hospital));
			mapItemData4.SetEventData(Singleton<MapEventGenMng>.Instance.GetEvent(eMapEventType.BusinessPeople));
			eMapEventType specialEvent = this.GetSpecialEvent(this.dreamInfo.DreamlandId);
			if (specialEvent != eMapEventType.None)
			{
				mapItemData5.SetEventData(Singleton<MapEventGenMng>.Instance.GetEvent(specialEvent));
				if (specialEvent == eMapEventType.Bonfire)
				{
					mapItemData5.SetEventState(eMapEventState.OpenHalf);
				}
			}
			else
			{
				// Without a special event, dropping slot 9 sends that cell back into the random
				// pool below.
				list2.RemoveAt(9);
			}
			List<MapItemData> list3 = new List<MapItemData>();
			for (int k = 0; k < list.Count; k++)
			{
				if (!list2.Contains(k))
				{
					list3.Add(list[k]);
				}
			}
			list.Clear();
			list.AddRange(list3);
			list3.Clear();
			for (int l = 0; l < list.Count; l++)
			{
				MapEventData mapEventData = Singleton<MapEventGenMng>.Instance.RangeEventInfo(range);
				if (mapEventData.Type == eMapEventType.HeTong)
				{
					Singleton<DreamPlayerMng>.Instance.SetShowHeTong();
				}
				list[l].SetEventData(mapEventData);
			}
			// The start always holds an opened altar and the end a half-open boss.
			this.startPointData.SetEventData(Singleton<MapEventGenMng>.Instance.GetEvent(eMapEventType.Altar));
			this.startPointData.SetEventState(eMapEventState.Opened);
			MapEventData @event = Singleton<MapEventGenMng>.Instance.GetEvent(eMapEventType.Boss);
			@event.SetState(eMapEventState.OpenHalf);
			this.endPointData.SetEventData(@event);
			// The swap covers both fixed and random Fighting events and changes only the type. It
			// relies on every valid cell having an event, which the steps above ensure.
			if (this.noFighting)
			{
				foreach (KeyValuePair<MapItemPos, MapItemData> keyValuePair2 in this.dicCur)
				{
					if (keyValuePair2.Value.Valid && keyValuePair2.Value.EventData.Type == eMapEventType.Fighting)
					{
						this.dicCur[keyValuePair2.Key].EventData.Type = eMapEventType.RangeHero;
					}
				}
			}
		}

		/// <summary>
		/// Cells are sorted by distance, so nearer fights use level1 until num1 of them are used,
		/// then level2 until num2, then level3. A level of 0 or less falls back to level2. MainHero
		/// fights take the current tier's level but use up none of its quota. List.Sort is
		/// unstable, so cells at equal distance may come in any order. Only events that
		/// TplMapEvent.IsFighting accepts get stats.
		/// </summary>
		private void SetMapBattleEvent()
		{
			System.Random _Random = this.GetRange();
			this.initGetOneHero(_Random);
			List<MapItemData> list = new List<MapItemData>();
			foreach (KeyValuePair<MapItemPos, MapItemData> keyValuePair in this.dicCur)
			{
				if (keyValuePair.Value.Valid)
				{
					if (!(keyValuePair.Key == this.startPointData.Pos))
					{
						list.Add(this.dicCur[keyValuePair.Key]);
					}
				}
			}
			list.Sort(delegate(MapItemData a, MapItemData b)
			{
				return a.Distance.CompareTo(b.Distance);
			});
			int num = list.Count;
			int num2 = 0;
			int num3 = 0;
			for (int i = 0; i < num; i++)
			{
				MapEventData eventData = list[i].EventData;
				eMapEventType type = eventData.Type;
				if (TplMapEvent.IsFighting(type))
				{
					int num4 = 0;
					int level = 0;
					if (num2 < this.dreamInfo.FloorInfo.num1)
					{
						level = this.dreamInfo.FloorInfo.level1;
						if (type != eMapEventType.MainHero)
						{
							num2++;
						}
					}
					else if (num3 < this.dreamInfo.FloorInfo.num2)
					{
						level = this.dreamInfo.FloorInfo.level2;
						if (type != eMapEventType.MainHero)
						{
							num3++;
						}
					}
					else
					{
						level = this.dreamInfo.FloorInfo.level3;
					}
					if (level <= 0)
					{
						level = this.dreamInfo.FloorInfo.level2;
					}
					if (type == eMapEventType.Fighting)
					{
						// Minions are drawn with repeats allowed, unlike heroes, which go through
						// getHero.
						int index = QTool.RangeInt(this.canCanMinions.Count, _Random);
						num4 = this.canCanMinions[index];
						MapBattteInfo battleInfo = MapGenTool.getBattleInfo(num4, level, eMapEventType.Fighting, _Random);
						eventData.SetBattleInfo(battleInfo);
					}
					else if (type == eMapEventType.RangeHero)
					{
						num4 = this.getHero(this.haveRangeId, this.canRangeHero, _Random);
						MapBattteInfo battleInfo2 = MapGenTool.getBattleInfo(num4, level, eMapEventType.RangeHero, _Random);
						eventData.SetBattleInfo(battleInfo2);
					}
					else if (type == eMapEventType.MainHero)
					{
						num4 = this.getHero(this.haveMainId, this.dreamInfo.DreamlandInfo.heroes, _Random);
						MapBattteInfo battleInfo3 = MapGenTool.getBattleInfo(num4, level, eMapEventType.MainHero, _Random);
						eventData.SetBattleInfo(battleInfo3);
					}
					else if (type == eMapEventType.Boss)
					{
						// The boss always uses NPC id 1 and the floor's bossLevel.
						MapBattteInfo battleInfo4 = MapGenTool.getBattleInfo(1, this.dreamInfo.FloorInfo.bossLevel, eMapEventType.Boss, _Random);
						eventData.SetBattleInfo(battleInfo4);
					}
				}
			}
		}

		/// <summary>
		/// Walks from a random valid cell and counts the reached valid cells plus every invalid
		/// cell that borders them. It returns true only when that count covers all 24 cells. So
		/// every valid cell must be connected, and every invalid cell must touch the reached
		/// region.
		/// </summary>
		private bool MapIsEffect()
		{
			bool result = true;
			MapItemPos item = default(MapItemPos);
			int num = 0;
			int num2 = 0;
			System.Random range = this.GetRange();
			do
			{
				num = range.Next(0, MapGenTool.maxMap.Length);
				num2 = range.Next(0, MapGenTool.maxMap[num]);
				item = new MapItemPos(num, num2);
			}
			while (!this.dicCur[item].Valid);
			List<MapItemPos> list = new List<MapItemPos>();
			list.Add(item);
			Queue<MapItemPos> queue = new Queue<MapItemPos>();
			queue.Enqueue(item);
			while (0 < queue.Count)
			{
				MapItemPos key = queue.Dequeue();
				MapItemData mapItemData = this.dicCur[key];
				MapItemPos item2 = default(MapItemPos);
				Dictionary<eMapDir, MapItemPos> canNeighbours = mapItemData.GetCanNeighbours();
				foreach (KeyValuePair<eMapDir, MapItemPos> keyValuePair in canNeighbours)
				{
					MapItemData mapItemData2 = this.dicCur[keyValuePair.Value];
					item2 = keyValuePair.Value;
					if (!mapItemData2.Valid)
					{
						if (!list.Contains(item2))
						{
							list.Add(item2);
						}
					}
					else if (!list.Contains(item2))
					{
						list.Add(item2);
						queue.Enqueue(item2);
					}
				}
			}
			result = (this.dicCur.Count <= list.Count);
			return result;
		}

		/// <summary>
		/// Gives the opposite diagonal. Any other direction maps to None.
		/// </summary>
		private eMapDir TransMapDir(eMapDir _Dir)
		{
			eMapDir result = eMapDir.None;
			switch (_Dir)
			{
			case eMapDir.TopLeft:
				result = eMapDir.BottomRight;
				break;
			case eMapDir.TopRight:
				result = eMapDir.BottomLeft;
				break;
			case eMapDir.BottomLeft:
				result = eMapDir.TopRight;
				break;
			case eMapDir.BottomRight:
				result = eMapDir.TopLeft;
				break;
			}
			return result;
		}

		/// <summary>
		/// Builds the pools once, while canRangeHero is empty. A one-element entry is a single id,
		/// and a two-element entry is an inclusive range, so [10,13] adds 10, 11, 12 and 13. Random
		/// heroes leave out the dreamland's main heroes, and minion ids are de-duplicated.
		/// </summary>
		private void initGetOneHero(System.Random _Random)
		{
			if (this.canRangeHero.Count <= 0)
			{
				TplDreamland dreamlandInfo = this.dreamInfo.DreamlandInfo;
				for (int i = 0; i < dreamlandInfo.randHeroes.Length; i++)
				{
					int[] array = dreamlandInfo.randHeroes[i];
					if (array.Length == 1)
					{
						if (!dreamlandInfo.heroes.Contains(array[0]))
						{
							this.canRangeHero.Add(array[0]);
						}
					}
					else if (array.Length == 2)
					{
						for (int j = array[0]; j <= array[1]; j++)
						{
							if (!dreamlandInfo.heroes.Contains(j))
							{
								this.canRangeHero.Add(j);
							}
						}
					}
				}
				for (int k = 0; k < dreamlandInfo.minions.Length; k++)
				{
					int[] array2 = dreamlandInfo.minions[k];
					if (array2.Length == 1)
					{
						if (!this.canCanMinions.Contains(array2[0]))
						{
							this.canCanMinions.Add(array2[0]);
						}
					}
					else if (array2.Length == 2)
					{
						for (int l = array2[0]; l <= array2[1]; l++)
						{
							if (!this.canCanMinions.Contains(l))
							{
								this.canCanMinions.Add(l);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Picks a random candidate not yet used and records it. Once all are used, it returns the
		/// first candidate without recording it, so _CanId must not be empty.
		/// </summary>
		private int getHero(List<int> _HaveId, List<int> _CanId, System.Random _Random)
		{
			List<int> list = new List<int>();
			for (int i = 0; i < _CanId.Count; i++)
			{
				if (!_HaveId.Contains(_CanId[i]))
				{
					list.Add(_CanId[i]);
				}
			}
			int num = _CanId[0];
			if (0 < list.Count)
			{
				num = list[QTool.RangeInt(list.Count, _Random)];
				_HaveId.Add(num);
			}
			return num;
		}

		/// <summary>
		/// Reads the drop template for the level and rolls gold between its minimum and maximum. A
		/// boss gets triple gold and double experience, and the experience is then scaled by 1 +
		/// bossAddExpNum and rounded up. For example, exp 50 becomes 100, and with 0.2 it becomes
		/// 120. Gold then passes through ExtraGoldDeal.
		/// </summary>
		public static MapBattteInfo getBattleInfo(int _Id, int _Level, eMapEventType _Type, System.Random _Random)
		{
			TplDrop tplDrop = (TplDrop)MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Drop, _Level);
			MapBattteInfo mapBattteInfo = new MapBattteInfo();
			int num = QTool.RandomNext(_Random, tplDrop.minGold, tplDrop.maxGold);
			int num2 = tplDrop.exp;
			if (_Type == eMapEventType.Boss)
			{
				num *= 3;
				num2 *= 2;
				num2 = QTool.FloatCelling((float)num2 * (1f + Singleton<GamePlayerMng>.Instance.bossAddExpNum));
			}
			num = JiangHu.MapGenTool.ExtraGoldDeal(num);
			mapBattteInfo.SetLevel(_Level).SetNpc(_Id).SetExp(num2).SetDropGold(num).SetEventType(_Type);
			return mapBattteInfo;
		}

		/// <summary>
		/// A positive affix 21 cuts gold by that fraction, rounded down. Gold 90 with 0.25 gives
		/// floor(67.5) = 67.
		/// </summary>
		private static int ExtraGoldDeal(int _Gold)
		{
			int num = _Gold;
			float mapAffixValue = MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(21);
			if (0f < mapAffixValue)
			{
				num = QTool.FloatFloor((1f - mapAffixValue) * (float)_Gold);
			}
			return num;
		}

		/// <summary>
		/// Returns null until dreamInfo is set, which is why generation must come after Init or
		/// ResetMapInfo.
		/// </summary>
		private System.Random GetRange()
		{
			if (this.dreamInfo != null)
			{
				return this.dreamInfo.GetFloorRandom();
			}
			return null;
		}

		private Dictionary<MapItemPos, MapItemData> dicCur;

		/// <summary>
		/// Edges already handed out by GetEdageInfo.
		/// </summary>
		private List<MapItemEdage> listEdageInfo;

		private int validMapItemLenth;

		private MapItemData startPointData;

		private MapItemData endPointData;

		private DreamInfo dreamInfo;

		private bool noFighting;

		/// <summary>
		/// Cells whose removal split the map; it is emptied at the start of each validity pass.
		/// </summary>
		private List<MapItemPos> noEffectPos;

		private List<int> canRangeHero;

		private List<int> canCanMinions;

		/// <summary>
		/// Ids already used, so heroes do not repeat until a pool runs out. Only Clear empties
		/// these lists.
		/// </summary>
		private List<int> haveRangeId;

		private List<int> haveMainId;

		private static int[] maxMap = new int[]
		{
			4,
			5,
			6,
			5,
			4
		};
	}
}
