/*
 * Event-aware component that adds nothing to its base's Start subscription hook.
 */
using UnityEngine;

public class LevelManger : BroadcasterAndReceiver 
{
    
    
}
