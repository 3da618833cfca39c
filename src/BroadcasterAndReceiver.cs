/*
 * Base for components that use events: Start calls the overridable SubscribeToEvents, and EventSys
 * reads EventManager.Instance on every access.
 */
using UnityEngine;

public abstract class BroadcasterAndReceiver : MonoBehaviour
{
    protected EventManager EventSys { get { return EventManager.Instance; } }

    protected virtual void Start()
    {
        SubscribeToEvents();
    }

    protected virtual void SubscribeToEvents()
    {
    }
}
