/*
 * A map task of a given type, with optional card and equipment ids.
 */
using UnityEngine;

namespace JiangHu
{
    public class MapTaskModel
    {
        public eMapTaskType type;
        public int cardId;
        public int equipId;

        public MapTaskModel(eMapTaskType _Type)
        {
            type = eMapTaskType.None;
            // -1 means no card or equipment until SetCard or SetEquip assigns one.
            cardId = -1;
            equipId = -1;

            type = _Type;
        }
        public void SetCard(int _CardId)
        {
            cardId = _CardId;
        }
        public void SetEquip(int _Id)
        {
            equipId = _Id;
        }
    }
}
