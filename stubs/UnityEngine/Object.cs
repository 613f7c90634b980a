// Stand-in for the Unity engine's object model (Object, Component, Behaviour, MonoBehaviour,
// GameObject): not the engine, only what the game's scripts call and what the host needs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string m_Name = "";
        internal bool bDestroyed;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool bANull = (object)a == null || a.bDestroyed;
            bool bBNull = (object)b == null || b.bDestroyed;
            return bANull || bBNull ? bANull && bBNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        // Copies the hierarchy with its components; references into the original lead to the copy.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return EngineLoop.Clone((GameObject)original, position, rotation, parent);
        }

        // Done at the end of the frame.
        public static void Destroy(Object obj) { EngineLoop.cDestroyQueue.Add((GameObject)obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? ((Component)target).gameObject;
            g.bKeep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in EngineLoop.cObjects)
            {
                T found = g.activeInHierarchy ? g.GetComponent<T>() : null;
                if ((object)found != null) return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public string tag { get { return m_GameObject.tag; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

        public T GetComponent<T>() where T : class { return m_GameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool bAwoken, bStarted;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> cComponents = new List<Component>();
        internal bool bActive = true, bKeep;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.m_GameObject = this;
            cComponents.Add(transform);
            EngineLoop.cObjects.Add(this);
        }

        public bool activeSelf { get { return bActive; } }

        public bool activeInHierarchy
        {
            get { return bActive && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bActive = value;
            EngineLoop.Wake(this);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in cComponents)
            {
                if (c is T found) return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            cComponents.Add(c);
            EngineLoop.Wake(this);
            return c;
        }

        // Active objects only.
        public static GameObject Find(string name)
        {
            foreach (GameObject g in EngineLoop.cObjects)
            {
                if (g.name == name && g.activeInHierarchy) return g;
            }
            return null;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in cComponents.ToArray())
            {
                if (c is MonoBehaviour b) EngineLoop.Call(b, methodName, value);
            }
        }
    }
}
