/*
 * Models one cell of the dream map: its position, validity, colour, event and two neighbour sets.
 * The real neighbours are assigned one direction at a time. The possible neighbours are worked out
 * from diagonal offsets that DreamMapMng gives for the cell's X, and only positions present in the
 * full item dictionary are kept. LoadData restores validity and the event from a cached operation,
 * creating the event on demand.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class MapItemData
	{
		//位置
		public MapItemPos Pos { set; get; }
		//和其他节点被认为是邻居的距离
		public int Distance { set; get; }
		//是否有效的
		public bool Valid { set; get; }
		//是否是白块
		public bool IsWhite { set; get; }
		//事件数据
		public MapEventData EventData { set; get; }
		//现有的上下左右的节点
		public Dictionary<eMapDir, MapItemPos> RealNeighboursNodeDic { set; get; }

		//方向 + 应有的
		private Dictionary<eMapDir, MapItemPos> canNeighboursNodeDic;

		public bool IsSendServer = true;
		/// <summary>
		/// This constructor leaves both neighbour dictionaries null, so the neighbour methods need
		/// the position constructor.
		/// </summary>
		public MapItemData()
		{
		}
		public MapItemData(MapItemPos _Pos)
		{
			Pos = _Pos;

			canNeighboursNodeDic = new Dictionary<eMapDir, MapItemPos>();
			RealNeighboursNodeDic = new Dictionary<eMapDir, MapItemPos>();
			Valid = true;
			IsWhite = false;
			SetDistance(-1);

			EventData = null;
		}

		/// <summary>
		/// 永远之是本身无效
		/// </summary>
		public void SetDistance(int _Dis)
		{
			// SetValid does not recompute the distance, so an invalid cell only gets -1 when
			// SetDistance is called after validity is set.
			if (Valid)
			{
				Distance = _Dis;
			}
			else
			{
				Distance = -1;
			}
		}

		public void SetEventData(MapEventData _Data)
		{
			EventData = _Data;
		}
		public void SetNoSendServer()
		{
			IsSendServer = false;
		}

		public void SetEventState(eMapEventState _State)
		{
			EventData.SetState(_State);
		}

		//---------------- 设置建设修--------------
		public void SetValid(bool _Value)
		{
			Valid = _Value;
		}
		public void SetColor(bool _IsWhite)
		{
			IsWhite = _IsWhite;
		}

		// 真正的邻居
		public void SetRealNeighbours(eMapDir _Dir, MapItemPos _Data)
		{
			// A second assignment for the same direction logs an error and keeps the first
			// position.
			if(!RealNeighboursNodeDic.ContainsKey(_Dir))
			{
				RealNeighboursNodeDic.Add(_Dir, _Data);
			}
			else
			{
				Debug.LogError("已经有: " + _Dir + "的邻居了");
			}
		}
		//设置没有邻居
		public void ClearRealNeigbours()
		{
			RealNeighboursNodeDic.Clear();
		}
		public Dictionary<eMapDir, MapItemPos> GetRealNeighbours()
		{
			return RealNeighboursNodeDic;
		}
		public MapItemPos GetRealNeighbours(eMapDir _Dir)
		{
			if (RealNeighboursNodeDic.ContainsKey(_Dir))
			{
				return RealNeighboursNodeDic[_Dir];
			}
			// Returns (-1, -1) when that direction has no real neighbour.
			return new MapItemPos(-1, -1);
		}
		// 加载数据
		public void LoadData(CacheOpInfo _Info)
		{
			Valid = _Info.valid;
			if(Valid)
			{
				// An existing event is kept and reloaded. Otherwise one is fetched by the cached
				// type, and it may come back null, which the next check skips.
				if (EventData == null)
				{
					MapEventData data = Singleton<MapEventLoadMng>.Instance.GetDate(_Info.type);
					EventData = data;
				}
				if (EventData != null)
				{
					EventData.LoadData(_Info);
				}
			}
		}

		public void SetCanNeighbours(Dictionary<MapItemPos, MapItemData> _AllItem)
        {
			// Clearing first lets the neighbours be recalculated; otherwise a repeated Add for the
			// same direction would throw.
			canNeighboursNodeDic.Clear();
			SetCanNeighbours(eMapDir.TopLeft, _AllItem);
			SetCanNeighbours(eMapDir.TopRight, _AllItem);
			SetCanNeighbours(eMapDir.BottomLeft, _AllItem);
			SetCanNeighbours(eMapDir.BottomRight, _AllItem);
		}
		public Dictionary<eMapDir, MapItemPos> GetCanNeighbours()
        {
			return canNeighboursNodeDic;
		}
		//设置附近
		private void SetCanNeighbours(eMapDir _Dir, Dictionary<MapItemPos, MapItemData> _AllItem)
		{
			MapItemPos answer = new MapItemPos();

			//先计算出理论上的位置.然后在全
			int topOffest = MonoSingleton<DreamMapMng>.Instance.GetTopOffest(Pos.X);
			int bottomOffest = MonoSingleton<DreamMapMng>.Instance.GetBottomOffest(Pos.X);
			switch (_Dir)
			{
				case eMapDir.BottomLeft:
					answer = new MapItemPos((Pos.X - 1), (Pos.Y + bottomOffest));
					break;
				case eMapDir.BottomRight:
					answer = new MapItemPos(Pos.X - 1, Pos.Y + bottomOffest + 1);
					break;
				case eMapDir.TopLeft:
					answer = new MapItemPos(Pos.X + 1, Pos.Y + topOffest);
					break;
				case eMapDir.TopRight:
					answer = new MapItemPos(Pos.X + 1, Pos.Y + topOffest + 1);
					break;
			}

			// A computed position is kept only if a cell exists there, so edge cells get fewer
			// than four entries.
			if (_AllItem.ContainsKey(answer))
			{
				canNeighboursNodeDic.Add(_Dir, answer);
			}
		}
	}
}
