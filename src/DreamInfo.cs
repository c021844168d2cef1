/*
 * Holds the state of one dream run: the dreamland and floor templates looked up by id, the current
 * floor and progress, the star value and map, and two seeds. SetSeed must run before SetFloor,
 * because the floor seed is derived from the dreamland seed when the floor is set. Every random
 * generator is built fresh from these seeds, so the same seed, floor and offset always reproduce
 * the same sequence.
 */
using UnityEngine;

namespace JiangHu
{
    public class DreamInfo
    {
        public TplDreamland DreamlandInfo;
        public TplFloor FloorInfo;

        //梦境
        public int DreamlandId;
        private float Star;

        //层数
        public int CurFloor;
        /// <summary>
        /// Starts at -1 in the constructor until something assigns it.
        /// </summary>
        public int Progress;  //地图的进度,用来计算大地图上敌人的战力
        //种子
        private long DreamlandSeed;
        private long FloorSeed;


        public JsonMapModel Map;


        /// <summary>
        /// Looks up only the dreamland template here; the floor template, seeds, star value and map
        /// stay unset until the chained setters run.
        /// </summary>
        public DreamInfo(int _Id)
        {
            DreamlandId = _Id;
            DreamlandInfo = (TplDreamland)MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Dreamland, DreamlandId);

            Progress = -1;
        }


        public DreamInfo SetSeed(long _Seed)
        {
            DreamlandSeed = _Seed;
            return this;
        }
        public DreamInfo SetFloor(int _Floor)
        {
            CurFloor = _Floor;
            FloorInfo = (TplFloor)MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Floor, _Floor);
            // For example, a dreamland seed of 100 on floor 3 gives a floor seed of 100 + 6000 =
            // 6100.
            FloorSeed = DreamlandSeed + 2000 * _Floor;
            return this;
        }
        public DreamInfo SetMap(float _Star, JsonMapModel _Map)
        {
            Map = _Map;
            Star = _Star;
            return this;
        }

        public long GetFloorSeed()
        {
            return FloorSeed;
        }
        public long GetDreamlandSeed()
        {
            return DreamlandSeed;
        }


        /// <summary>
        /// Goes through SetFloor, so the floor template and floor seed are refreshed along with the
        /// floor number.
        /// </summary>
        public void NextFloor()
        {
            CurFloor += 1;
            SetFloor(CurFloor);
        }
        public System.Random GetFloorRandom()
        {
            return QTool.GetRandom(FloorSeed);
        }
        /// <summary>
        /// 根据层数获取随机数
        /// </summary>
        public System.Random GetFloorRandom(int _Info)
        {
            // Adds the offset to the floor seed. With a floor seed of 6100 and _Info 5, the
            // generator is seeded with 6105.
            return QTool.GetRandom(FloorSeed + _Info);
        }
        public System.Random GetDreamlandRandom()
        {
            return QTool.GetRandom(DreamlandSeed);
        }

        public float GetStar()
        {
            return Star;
        }

        public string GetDreamName()
        {
            return DreamlandInfo.name;
        }

        public int GetMainHeroLength()
        {
            return DreamlandInfo.heroes.Count;
        }
    }
}
