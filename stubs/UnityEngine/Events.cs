// Stand-in for Unity's UnityEvent (UnityEngine.Events) with parameterless listeners.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        // As in Unity, every registration of the same method on the same target goes.
        public void RemoveListener(UnityAction call)
        {
            listeners.RemoveAll(l => l.Equals(call));
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        // Listeners added or removed during the call take effect from the next Invoke.
        public void Invoke()
        {
            foreach (UnityAction l in listeners.ToArray())
            {
                l();
            }
        }
    }
}
