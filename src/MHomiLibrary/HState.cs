using UnityEngine;

namespace MHomiLibrary
{
    /// <summary>
    /// A state of HSingletonScene's state machine.
    /// </summary>
    public class HState : MonoBehaviour
    {
        public virtual void Enter(params object[] oParams)
        {
        }

        public virtual void Execute()
        {
        }

        public virtual void Exit()
        {
        }
    }
}
