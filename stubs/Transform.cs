// Stand-in for the Unity engine: Transform, with world values computed through the parent chain.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Stores each transform's local position, rotation and scale and derives world values on
    /// demand by walking up the parent chain: a point is scaled, rotated and offset by each level
    /// in turn, and the inverse undoes those steps from the root down. Reparenting keeps the world
    /// pose by reading it first and writing it back under the new parent.
    /// </summary>
    public class Transform : Component
    {
        Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                Vector3 ps = value == null ? new Vector3(1, 1, 1) : value.lossyScale;
                localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
                rotation = r;
                position = p;
            }
        }

        // Links a fresh clone under this transform, keeping its local values.
        internal void Adopt(Transform child)
        {
            child.parentT = this;
            children.Add(child);
        }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get
            {
                if (parentT == null) return localScale;
                Vector3 ps = parentT.lossyScale;
                return new Vector3(ps.x * localScale.x, ps.y * localScale.y, ps.z * localScale.z);
            }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = localPosition + localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            return parentT == null ? inParent : parentT.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = parentT == null ? p : parentT.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotation) * (inParent - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>'/'-separated names of direct children; ".." is the parent. Null when missing.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                if (t == null) return null;
                t = part == ".." ? t.parentT : t.children.Find(c => c.name == part);
            }
            return t;
        }

        public void Rotate(float x, float y, float z) { Rotate(x, y, z, Space.Self); }

        public void Rotate(float x, float y, float z, Space relativeTo)
        {
            Quaternion e = Quaternion.Euler(x, y, z);
            if (relativeTo == Space.Self) localRotation = localRotation * e;
            else rotation = e * rotation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }
}
