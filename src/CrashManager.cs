/*
 * Turns bike collisions with objects whose BoxCollider, on the object or a child, is tagged carObj
 * into either a game over or a damage-bar hit, chosen by BikeControl speed.
 */
using UnityEngine;

public class CrashManager : BroadcasterAndReceiver
{

    private bool Onetime;


    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.GetComponentInChildren<BoxCollider>())
        {
            // Above 70, game over fires only once for this bike, guarded by Onetime.
            if (col.gameObject.GetComponentInChildren<BoxCollider>().tag == "carObj" && !Onetime && GetComponent<BikeControl>().speed >70)
            {
                Onetime = true;
				StaticVariables.Bikehit = true;
                EventSys.OnGameOver.Invoke();
            }

		  // Speeds from 68 to 70 inclusive trigger neither branch, so a hit at 69 does nothing.
		  if (col.gameObject.GetComponentInChildren<BoxCollider>().tag == "carObj" && GetComponent<BikeControl>().speed <68 )
            {
                EventSys.OnDamageBarEvent.Invoke();
            }
        }
    }
}
