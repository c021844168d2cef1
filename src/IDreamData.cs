/*
 * Carries the dream type, id, team index, star value and map as ISceneData, the plain values a
 * scene receives to start a dream.
 */
using UnityEngine;

namespace JiangHu
{
    public class IDreamData : ISceneData
    {
        public int Type;
        public int Id;
        public int TeamIndex;
        public int Star;
        public JsonMapModel Map;
        public IDreamData(int _Type, int _Id, int _TeamIndex, int _Star, JsonMapModel _Map)
        {
            Type = _Type;
            Id = _Id;
            TeamIndex = _TeamIndex;
            Star = _Star;
            Map = _Map;
        }
    }
}
