/*
 * Describes one battle event on the map: NPC, level, gold, experience, event type and hp
 * information. Each setter returns the instance, so calls can be chained while building an event,
 * and LoadData restores the fields from a cached operation.
 */
using Newtonsoft.Json;

namespace JiangHu
{
    public class MapBattteInfo
    {
        public int npcId;
        public int level;
        public int dropGold;
        public int exp;
        public int heroEventId;
        public eMapEventType eventType;
        public int hpInfo;
        /// <summary>
        /// Left out of JSON; only heroEventId is serialized, and LoadData resolves the template
        /// again from that id.
        /// </summary>
        [JsonIgnore]
        public TplMapEvent EventMap;

        public MapBattteInfo()
        {

        }
        public MapBattteInfo SetNpc(int _NpcId)
        {
            npcId = _NpcId;
            return this;
        }
        public MapBattteInfo SetLevel(int _Level)
        {
            level = _Level;
            return this;
        }
        public MapBattteInfo SetDropGold(int _Gold)
        {
            dropGold = _Gold;
            return this;
        }
        public MapBattteInfo SetEventType(eMapEventType _Type)
        {
            eventType = _Type;
            return this;
        }
        public MapBattteInfo SetExp(int _Exp)
        {
            exp = _Exp;
            return this;
        }
        public MapBattteInfo SetEventMap(TplMapEvent _Tpl)
        {
            EventMap = _Tpl;
            // Keeps the serialized id in step with the template; a null _Tpl would throw here.
            heroEventId = _Tpl.id;
            return this;
        }

        public void LoadData(CacheOpInfo _Info)
        {

            // When the cache has no battle section, every field keeps its current value.
            if (_Info.battleInfo == null)
            {
                return;
            }
            npcId = _Info.battleInfo.npcId;
            // Restores only npcId, the event template and hpInfo; level, gold, exp and eventType
            // are not read from the cache.
            EventMap = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.MapEvent, _Info.battleInfo.heroEventId) as TplMapEvent;
            hpInfo = _Info.battleInfo.hpInfo;
        }
    }
}
