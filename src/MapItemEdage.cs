/*
 * Represents a connection between two map positions as a value type whose equality ignores
 * direction.
 */
using UnityEngine;

namespace JiangHu
{
    public struct MapItemEdage
    {
        public MapItemPos StartPos;
        public MapItemPos EndPos;

        public MapItemEdage(MapItemPos _Start, MapItemPos _End)
        {
            StartPos = _Start;
            EndPos = _End;
        }

        /// <summary>
        /// An edge from A to B equals an edge from B to A.
        /// </summary>
        public static bool operator ==(MapItemEdage _Left, MapItemEdage _Right)
        {
            if ((_Left.StartPos == _Right.StartPos && _Left.EndPos == _Right.EndPos) 
                || (_Left.StartPos == _Right.EndPos && _Left.EndPos == _Right.StartPos))
                return true;
            return false;
        }
        public static bool operator !=(MapItemEdage _Left, MapItemEdage _Right)
        {
            if ((_Left.StartPos == _Right.StartPos && _Left.EndPos == _Right.EndPos)
                || (_Left.StartPos == _Right.EndPos && _Left.EndPos == _Right.StartPos))
                return false;
            return true;
        }

        /// <summary>
        /// When obj is another edge, the result comes from the undirected == above; for any other
        /// type the ValueType default result stands.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool value = base.Equals(obj);
            if (GetType().Equals(obj.GetType()))
            {
                MapItemEdage _KeyValue = (MapItemEdage)obj;
                value = (this == _KeyValue);
            }
            return value;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
