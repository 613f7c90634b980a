using System.Collections.Generic;
using UnityEngine;

namespace MHomiLibrary
{
    /// <summary>
    /// One T for the current scene, not kept across level loads, and the scene's state machine:
    /// cSceneList maps each state's class name to the state, ChangeScene leaves the current state
    /// and enters the named one, and every frame runs the current state's Execute.
    /// </summary>
    public class HSingletonScene<T> : HSingleton<T> where T : MonoBehaviour
    {
        public List<HState> SceneList = new List<HState>();
        protected Dictionary<string, HState> cSceneList;

        HState m_CurrentScene;

        public static new T I
        {
            get { return GetInstance(false); }
        }

        // A state's ToString() reads "ObjectName (ClassName)".
        public string GetClassName(string sName)
        {
            return sName.Substring(sName.LastIndexOf('(') + 1).TrimEnd(')');
        }

        // Naming the current state again leaves it and enters it anew, which restarts it.
        public void ChangeScene(string sName)
        {
            if (m_CurrentScene != null)
            {
                m_CurrentScene.Exit();
            }
            m_CurrentScene = cSceneList[sName];
            m_CurrentScene.Enter();
        }

        public HState GetCurrentScene()
        {
            return m_CurrentScene;
        }

        void Update()
        {
            if (m_CurrentScene != null)
            {
                m_CurrentScene.Execute();
            }
        }
    }
}
