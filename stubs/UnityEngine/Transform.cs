// Stand-in for Unity's UnityEngine.Transform: position, scale and the parent/child hierarchy (no rotation).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(localPosition, parentT.LossyScale); }
            set
            {
                if (parentT == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 offset = value - parentT.position;
                Vector3 scale = parentT.LossyScale;
                localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
            }
        }

        internal Vector3 LossyScale
        {
            get { return parentT == null ? localScale : Vector3.Scale(localScale, parentT.LossyScale); }
        }

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            GameObject go = gameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 worldPosition = position;
            Vector3 worldScale = LossyScale;

            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);

            if (worldPositionStays)
            {
                position = worldPosition;
                Vector3 parentScale = p == null ? Vector3.one : p.LossyScale;
                localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
            }
            if (go.inScene && go.activeSelf && wasActive != go.activeInHierarchy) GameObject.Propagate(go, !wasActive);
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws the List's ArgumentOutOfRangeException here. Unity
            // throws a UnityException saying the child is out of bounds.
            return children[index];
        }

        public void SetSiblingIndex(int index)
        {
            if (parentT == null) return;
            List<Transform> siblings = parentT.children;
            siblings.Remove(this);
            if (index < 0) index = 0;
            if (index > siblings.Count) index = siblings.Count;
            siblings.Insert(index, this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        internal override Component CloneFor(GameObject go)
        {
            Transform copy = (Transform)base.CloneFor(go);
            copy.parentT = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }
}
