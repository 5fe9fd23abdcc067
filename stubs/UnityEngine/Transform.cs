// Stand-in for the Unity engine: Transform (parent and children; positions are held, not rendered) and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The transform keeps the parent and child links itself. Positions only add up the chain, and
    /// a RectTransform can take over a Transform's links through ReplaceWith.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        Transform parentField;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 position
        {
            // Parent rotation and scale are ignored: the world position is the sum of the local
            // positions up the chain, while Unity applies each parent's full transform.
            get { return parentField == null ? localPosition : parentField.position + localPosition; }
            set { localPosition = parentField == null ? value : value - parentField.position; }
        }
        /// <summary>
        /// This always equals localRotation, while Unity composes the parents' rotations.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Transform parent { get { return parentField; } set { SetParent(value, true); } }
        public Transform root { get { return parentField == null ? this : parentField.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            var world = position;
            if (parentField != null) parentField.children.Remove(this);
            parentField = p;
            if (p != null) p.children.Add(this);
            // Only the position is kept here, while Unity also keeps world rotation and scale.
            if (worldPositionStays) position = world;
        }

        public Transform Find(string n)
        {
            var path = n.Split('/');
            var t = this;
            foreach (var part in path)
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string n) { return Find(n); }
        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.parentField) if (t == p) return true; return false; }
        public int GetSiblingIndex() { return parentField == null ? 0 : parentField.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (parentField == null) return;
            parentField.children.Remove(this);
            parentField.children.Insert(Mathf.Clamp(index, 0, parentField.children.Count), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

        internal virtual void CopyFrom(Transform o) { localPosition = o.localPosition; localRotation = o.localRotation; localScale = o.localScale; }

        // Hands place, parent and children over to the transform that takes this one's place (a RectTransform).
        internal void ReplaceWith(Transform t)
        {
            t.CopyFrom(this);
            t.parentField = parentField;
            if (parentField != null) parentField.children[parentField.children.IndexOf(this)] = t;
            foreach (var c in children) c.parentField = t;
            t.children.AddRange(children);
            children.Clear();
            parentField = null;
        }
    }

    // A GameObject gets one when it is created with typeof(RectTransform), when it is added, or when a UI
    // component (which requires it) is added: it then takes the place of the plain Transform.
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }

        internal override void CopyFrom(Transform o)
        {
            base.CopyFrom(o);
            var r = o as RectTransform;
            if (r != null) sizeDelta = r.sizeDelta;
        }
    }
}
