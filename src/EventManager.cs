using UnityEngine.Events;

public class EventManager : UnitySingleton<EventManager>
{
    public UnityEvent OnStartBuildingLevel;

    /// <summary>
    /// Called when player is active.
    /// </summary>
    public UnityEvent OnPlayerEnable;

    /// <summary>
    /// Invoked from CrashManager and from the damage handler in UIEvents.
    /// </summary>
    public UnityEvent OnGameOver;

    public UnityEvent OnDamageBarEvent;
}
