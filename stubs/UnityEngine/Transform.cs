// Stand-in for Unity's Transform and RectTransform. Position and scale compose through the
// parents; rotation is stored per object and not composed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform()
        {
        }

        public Transform parent { get; private set; }

        public int childCount => children.Count;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion localRotation { get; set; }

        public Quaternion rotation
        {
            get => localRotation;
            set => localRotation = value;
        }

        public Vector3 lossyScale => parent == null ? localScale : Mul(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Mul(parent.lossyScale, localPosition);
            set => localPosition = parent == null ? value : Div(value - parent.position, parent.lossyScale);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // A direct child by name, inactive ones too; "a/b" walks down a path.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        // Keeps the world position and scale, as Unity's SetParent(parent) does.
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Vector3 scale = lossyScale;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = pos;
            localScale = p == null ? scale : Div(scale, p.lossyScale);
            gameObject.Refresh();
        }

        private static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        private static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
    }

    public class RectTransform : Transform
    {
        internal RectTransform()
        {
        }

        // localPosition's x and y; setting it keeps z.
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
