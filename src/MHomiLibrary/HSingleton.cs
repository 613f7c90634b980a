using UnityEngine;

namespace MHomiLibrary
{
    /// <summary>
    /// One T for the whole game: the instance already set, else the one in the scene, else a new
    /// GameObject named after T carrying a T, kept across level loads.
    /// </summary>
    public class HSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        protected static T m_Instance;

        public static T I
        {
            get { return GetInstance(true); }
        }

        protected static T GetInstance(bool bKeepNew)
        {
            if (m_Instance == null)
            {
                m_Instance = FindObjectOfType<T>();
                if (m_Instance == null)
                {
                    m_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    if (bKeepNew)
                    {
                        DontDestroyOnLoad(m_Instance.gameObject);
                    }
                }
            }
            return m_Instance;
        }
    }
}
