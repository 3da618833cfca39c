// Stand-in for Unity's events (UnityEngine.Events): listeners called in the order they were added.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events;

public delegate void UnityAction();

public class UnityEvent
{
    readonly List<UnityAction> listeners = new List<UnityAction>();

    public void AddListener(UnityAction call) => listeners.Add(call);

    public void Invoke() => listeners.ToList().ForEach(call => call());
}
