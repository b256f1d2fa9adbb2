// Stand-in for Unity's UnityEngine.Transform and RectTransform: a plain hierarchy. World position is
// parent.position + localPosition (parent rotation and scale do not move children), world rotation is
// parent.rotation * the local rotation, lossyScale the product of the localScales.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;

        internal Transform() { }

        public Vector3 localPosition { get { Check(); return localPos; } set { Check(); localPos = value; } }
        public Vector3 localScale { get { Check(); return localScl; } set { Check(); localScl = value; } }

        public Vector3 position
        {
            get { Check(); return parentT == null ? localPos : parentT.position + localPos; }
            set { Check(); localPos = parentT == null ? value : value - parentT.position; }
        }

        public Quaternion rotation
        {
            get { Check(); return parentT == null ? localRot : parentT.rotation * localRot; }
            set { Check(); localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get
            {
                Check();
                if (parentT == null) return localScl;
                Vector3 p = parentT.lossyScale;
                return new Vector3(p.x * localScl.x, p.y * localScl.y, p.z * localScl.z);
            }
        }

        public Transform parent { get { Check(); return parentT; } set { SetParent(value, true); } }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        // worldPositionStays keeps world position, rotation and scale; otherwise the local values are kept.
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Check();
            if (ReferenceEquals(parent, parentT)) return;
            for (Transform t = parent; t != null; t = t.parentT) if (ReferenceEquals(t, this)) return;
            bool wasActive = go.ActiveInHierarchy;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            if (parentT != null) parentT.children.Remove(this);
            parentT = parent;
            if (parent != null) parent.children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                localScl = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            if (wasActive != go.ActiveInHierarchy) EngineLoop.ActivationChanged(go);
        }

        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        /// <summary>
        /// An index out of range throws List's ArgumentOutOfRangeException in this stub, where
        /// Unity throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) { Check(); return children[index]; }

        // A direct child by name, or a path of names separated by '/'.
        public Transform Find(string name)
        {
            Check();
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.Find(c => c.go.RawName == part);
                if (t == null) return null;
            }
            return t;
        }

        public Transform FindChild(string name) { return Find(name); }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        internal RectTransform() { }

        // Plain: the anchored position is the local position's x and y.
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
