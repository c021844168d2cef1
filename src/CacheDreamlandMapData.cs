using UnityEngine;
using JiangHu;
using System.Collections.Generic;
using XLua;

namespace JiangHu
{
/// <summary>
/// 梦境缓存数据
/// </summary>
[Hotfix]
public class CacheDreamlandMapData
{
    /// <summary>
    /// 0主线梦境，1限时梦境，2角色梦境
    /// </summary>
    public int dreamlandType;
    /// <summary>
    /// 梦境Id;限时梦境情况比较特殊
    /// </summary>
    public int dreamlandId;
    /// <summary>
    /// 层数
    /// </summary>
    public int floor;
    /// <summary>
    /// 难度
    /// </summary>
    public float diff;
    /// <summary>
    /// 种子
    /// </summary>
    public long seed;
    /// <summary>
    /// 地图数据
    /// </summary>
    public JsonMapModel Map;
    /// <summary>
    /// 操作记录
    /// </summary> 
    public List<CacheOpInfo> opInfo;

    /// <summary>
    /// Only the type is set here. The other fields stay at 0 or null until SetMap and SetOp are
    /// called.
    /// </summary>
    public CacheDreamlandMapData (int _Type)
    {
        dreamlandType = _Type;
    }

    /// <summary>
    /// 设置Map
    /// </summary>
    public void SetMap (DreamInfo _Info)
    {
        dreamlandId = _Info.DreamlandId;
        floor = _Info.CurFloor;
        seed = _Info.GetDreamlandSeed();
		diff = _Info.GetStar();
        Map = _Info.Map;
    }

    /// <summary>
    /// 设置操作记录
    /// </summary>
    public void SetOp (List<CacheOpInfo> _ListInfo)
    {
        // The caller's list is stored, not copied, so later changes to that list show up in this
        // cache.
        opInfo = _ListInfo;
    }
    /// <summary>
    /// 获取星星id
    /// </summary>
    public float GetStar ()
    {
        // Returns the value SetMap took from DreamInfo.GetStar, or 0 if SetMap was never called.
        return diff;
    }
}
}
