// Stand-in for the Unity engine: Transform and RectTransform (hierarchy, names, sibling order; plain 2D positions, no rotation maths).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentRef;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;

        public Transform parent { get { return parentRef; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.parentRef != null) t = t.parentRef; return t; } }
        public int childCount { get { return children.Count; } }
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
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in cur.children) if (c.name == part && !c.destroyed) { next = c; break; }
                if (next == null)
                {
                    if (!cur.gameObject.placeholder || cur.InView(part)) return null;
                    GameObject child = new GameObject(part, cur.gameObject.isAsset);
                    child.placeholder = true;
                    child.transform.SetParent(cur, false);
                    next = child.transform;
                }
                cur = next;
            }
            return cur;
        }
        public Transform FindChild(string n) { return Find(n); }
        /// <summary>
        /// Whether the view this placeholder is part of (from the prefab, or the object made on demand, that holds it) has that
        /// name elsewhere: then no child of it is made here (Find finds only children; a recursive search reaches it in the view).
        /// </summary>
        bool InView(string n)
        {
            Transform top = this;
            while (top.gameObject.viewed && top.parentRef != null) top = top.parentRef;
            return top.Viewed(n);
        }
        bool Viewed(string n)
        {
            foreach (Transform c in children)
                if ((c.gameObject.viewed && c.name == n && !c.destroyed) || c.Viewed(n)) return true;
            return false;
        }
        public int GetSiblingIndex() { return parentRef == null ? 0 : parentRef.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (parentRef == null) return;
            parentRef.children.Remove(this);
            parentRef.children.Insert(Math.Max(0, Math.Min(index, parentRef.children.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.parentRef) if (t == p) return true;
            return false;
        }
        public void DetachChildren() { foreach (Transform c in children.ToArray()) c.SetParent(null); }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; hasChanged = true; } }
        public Vector3 position
        {
            get { return parentRef == null ? localPos : parentRef.TransformPoint(localPos); }
            set { localPos = parentRef == null ? value : parentRef.InverseTransformPoint(value); }
        }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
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
        public Vector3 right { get { return localRot * Vector3.right; } }
        public Vector3 up { get { return localRot * Vector3.up; } set { } }
        public Vector3 forward { get { return localRot * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(p, lossyScale); }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, d = p - position;
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) { return d; }
        public Vector3 InverseTransformDirection(Vector3 d) { return d; }
        public Vector3 TransformVector(Vector3 v) { return Vector3.Scale(v, lossyScale); }
        public void Translate(Vector3 t) { localPos += t; }
        public void Translate(Vector3 t, Space s) { localPos += t; }
        public void Translate(float x, float y, float z) { localPos += new Vector3(x, y, z); }
        public void Rotate(Vector3 e) { localRot = Quaternion.Euler(localRot.eulerAngles + e); }
        public void Rotate(Vector3 e, Space s) { Rotate(e); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis * angle); }
        public void Rotate(Vector3 axis, float angle, Space s) { Rotate(axis * angle); }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Vector3 d = Quaternion.Euler(axis * angle) * (position - point);
            position = point + d;
            Rotate(axis, angle);
        }
        public void LookAt(Transform target) { }
        public void LookAt(Vector3 worldPosition) { }
        public void SetPositionAndRotation(Vector3 p, Quaternion r) { position = p; localRot = r; }
    }

    public enum Space { World, Self }

    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public enum Edge { Left, Right, Top, Bottom }

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
        public Vector2 offsetMin { get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); } set { } }
        public Vector2 offsetMax { get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); } set { } }
        public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            sizeDelta = axis == Axis.Horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);
        }
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            SetSizeWithCurrentAnchors(edge == Edge.Left || edge == Edge.Right ? Axis.Horizontal : Axis.Vertical, size);
        }
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin);
        }
        public void ForceUpdateRectTransforms() { }
    }
}
