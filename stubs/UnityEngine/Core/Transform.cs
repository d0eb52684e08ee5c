// Stand-in for the Unity engine (UnityEngine.Transform): the parent/child tree with local position, rotation and scale,
// and the world matrices built from them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        internal Vector3 m_localPosition;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = Vector3.one;

        internal Transform() { }

        public Vector3 localPosition { get => m_localPosition; set => m_localPosition = value; }
        public Quaternion localRotation { get => m_localRotation; set => m_localRotation = value; }
        public Vector3 localScale { get => m_localScale; set => m_localScale = value; }
        public Vector3 localEulerAngles { get => m_localRotation.eulerAngles; set => m_localRotation = Quaternion.Euler(value); }

        public Transform parent { get => m_parent; set => SetParent(value, true); }
        public int childCount => m_children.Count;
        public Transform GetChild(int zIndex) => m_children[zIndex];
        /// <summary>
        /// Enumerates a copy of the child list taken when the loop starts, so reparenting or
        /// destroying children inside a foreach still visits each one. Unity's enumerator reads
        /// children by index as it goes, so removing a child during the loop makes it skip the next
        /// one.
        /// </summary>
        public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();

        public void SetParent(Transform zParent, bool zWorldPositionStays)
        {
            if (ReferenceEquals(zParent, m_parent)) return;
            for (Transform t = zParent; t != null; t = t.m_parent)
                if (ReferenceEquals(t, this)) { Debug.LogError("SetParent: a transform can't be its own ancestor"); return; }
            Vector3 position = this.position, scale = LossyScale();
            Quaternion rotation = this.rotation;
            m_parent?.m_children.Remove(this);
            m_parent = zParent;
            zParent?.m_children.Add(this);
            if (zWorldPositionStays)
            {
                this.position = position;
                this.rotation = rotation;
                Vector3 p = zParent != null ? zParent.LossyScale() : Vector3.one;
                m_localScale = new Vector3(Divide(scale.x, p.x), Divide(scale.y, p.y), Divide(scale.z, p.z));
            }
            if (m_go != null) Scene.RefreshActive(m_go);
        }

        private static float Divide(float zA, float zB) => zB == 0f ? zA : zA / zB;

        internal Vector3 LossyScale() => m_parent == null ? m_localScale : Vector3.Scale(m_parent.LossyScale(), m_localScale);

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(m_localPosition, m_localRotation, m_localScale);
                return m_parent == null ? local : m_parent.localToWorldMatrix * local;
            }
        }

        public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;

        public Vector3 position
        {
            get => m_parent == null ? m_localPosition : m_parent.localToWorldMatrix.MultiplyPoint3x4(m_localPosition);
            set => m_localPosition = m_parent == null ? value : m_parent.worldToLocalMatrix.MultiplyPoint3x4(value);
        }

        public Quaternion rotation
        {
            get => m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation;
            set => m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 zPosition) => localToWorldMatrix.MultiplyPoint3x4(zPosition);
        public Vector3 TransformPoint(float zX, float zY, float zZ) => TransformPoint(new Vector3(zX, zY, zZ));
        public Vector3 TransformVector(float zX, float zY, float zZ) => localToWorldMatrix * new Vector4(zX, zY, zZ, 0f);
        public Vector3 InverseTransformPoint(Vector3 zPosition) => worldToLocalMatrix.MultiplyPoint3x4(zPosition);
    }
}
