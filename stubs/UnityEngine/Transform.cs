// Stand-in for the Unity engine's Transform: a parent, children, a local position and rotation.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self,
    }

    public class Transform : Component
    {
        Transform m_Parent;
        internal readonly List<Transform> cChildren = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if ((object)m_Parent != null) m_Parent.cChildren.Remove(this);
                m_Parent = value;
                if ((object)value != null) value.cChildren.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public int childCount { get { return cChildren.Count; } }

        public Transform GetChild(int index) { return cChildren[index]; }

        public Vector3 position
        {
            // This stub has no scale, whereas Unity also multiplies localPosition by each parent's
            // scale.
            get { return (object)m_Parent == null ? localPosition : m_Parent.position + m_Parent.rotation * localPosition; }
            set { localPosition = (object)m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position); }
        }

        public Quaternion rotation
        {
            get { return (object)m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = (object)m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }

        // Along the object's own axes.
        public void Translate(Vector3 translation) { position += rotation * translation; }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) localRotation *= Quaternion.Euler(eulers);
            else rotation = Quaternion.Euler(eulers) * rotation;
        }
    }
}
