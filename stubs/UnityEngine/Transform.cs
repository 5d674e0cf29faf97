// Stand-in for the Unity engine: Transform and RectTransform (position, scale, parent and children).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps parent links, children and positions as plain fields; unlike Unity, position combines
    /// only the parent offset and scale and ignores rotation, and rotation and localRotation are
    /// separate fields that Unity keeps in step.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 local;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 localPosition { get => local; set => local = value; }
        public Vector3 position
        {
            get => parentTransform == null ? local : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, local);
            set => local = parentTransform == null ? value : Divide(value - parentTransform.position, parentTransform.lossyScale);
        }

        static Vector3 Divide(Vector3 v, Vector3 s) =>
            new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        /// <summary>
        /// Unity throws for an index past the last child, while this stub adds blank children until
        /// the index exists.
        /// </summary>
        public Transform GetChild(int index)
        {
            // children that the missing prefab would hold are made blank
            while (children.Count <= index)
                new GameObject(name + "/" + children.Count).transform.SetParent(this, false);
            return children[index];
        }

        public Transform Find(string n)
        {
            foreach (Transform c in children) if (c.name == n) return c;
            return null;
        }

        public void Translate(Vector3 v) => position += v;
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Rect rect => new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y);
    }
}
