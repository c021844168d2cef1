// Stand-in for the Unity engine: Transform and RectTransform (hierarchy, names, sibling order; plain 2D positions, no rotation maths).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a parent/child tree of transforms whose positions use only translation and scale.
    /// Rotation is stored but never enters position, TransformPoint or lossyScale, unlike Unity.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentRef;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;

        public Transform parent { get { return parentRef; } set { SetParent(value, true); } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// Only the localPosition setter sets this flag, whereas Unity also sets it when rotation,
        /// scale or world position change.
        /// </summary>
        public bool hasChanged { get; set; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentRef) return;
            GameObject go = gameObject;
            bool was = go.activeInHierarchy;
            Vector3 world = position, worldScale = lossyScale;
            if (parentRef != null) parentRef.children.Remove(this);
            else Engine.RemoveRoot(go);
            parentRef = p;
            if (p != null)
            {
                p.children.Add(this);
                Engine.SetAsset(go, p.gameObject.isAsset);
            }
            else if (!go.isAsset) Engine.AddRoot(go);
            if (worldPositionStays)
            {
                position = world;
                Vector3 s = p == null ? Vector3.one : p.lossyScale;
                localScl = new Vector3(s.x == 0 ? 0 : worldScale.x / s.x, s.y == 0 ? 0 : worldScale.y / s.y, s.z == 0 ? 0 : worldScale.z / s.z);
            }
            bool now = go.activeInHierarchy;
            if (was != now) Engine.Activation(go, now);
        }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Unity returns null for a missing path. Here, a missing segment under a placeholder
        /// object is instead created as a new placeholder child.
        /// </summary>
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in cur.children) if (c.name == part && !c.destroyed) { next = c; break; }
                if (next == null)
                {
                    // an object of a view makes no child that its view declares elsewhere: the caller's recursive search finds that one
                    if (!cur.gameObject.placeholder || (cur.gameObject.viewNames != null && cur.gameObject.viewNames.Contains(part))) return null;
                    GameObject child = new GameObject(part, cur.gameObject.isAsset);
                    child.placeholder = true;
                    child.transform.SetParent(cur, false);
                    next = child.transform;
                }
                cur = next;
            }
            return cur;
        }
        public void SetSiblingIndex(int index)
        {
            if (parentRef == null) return;
            parentRef.children.Remove(this);
            parentRef.children.Insert(Math.Max(0, Math.Min(index, parentRef.children.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; hasChanged = true; } }
        public Vector3 position
        {
            get { return parentRef == null ? localPos : parentRef.TransformPoint(localPos); }
            set { localPos = parentRef == null ? value : parentRef.InverseTransformPoint(value); }
        }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        /// <summary>
        /// Gives the local rotation, with no parent rotation combined into it as Unity does.
        /// </summary>
        public Quaternion rotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
        public Vector3 eulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScl;
                for (Transform t = parentRef; t != null; t = t.parentRef) s = Vector3.Scale(s, t.localScl);
                return s;
            }
        }

        public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(p, lossyScale); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, d = p - position;
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }
        public void Rotate(Vector3 e) { localRot = Quaternion.Euler(localRot.eulerAngles + e); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis * angle); }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Vector3 d = Quaternion.Euler(axis * angle) * (position - point);
            position = point + d;
            Rotate(axis, angle);
        }
    }

    public enum Space { World, Self }

    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        /// <summary>
        /// Read straight from localPosition, with none of the anchor or pivot offset that Unity
        /// applies.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            sizeDelta = axis == Axis.Horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);
        }
        public void ForceUpdateRectTransforms() { }
    }
}
