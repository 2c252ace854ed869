/*
 * Billboard fruit that hides itself and its children when collected, playing the catch effect at
 * its spot, and reactivates everything on reset.
 */
using UnityEngine;

public class PolarFruit : PolarElementBillboard
{

    public GameObject lines;
	
    public void onRecollected()
    {
        gameObject.SetActiveRecursively(false);
        PlanetGameController.Instance.visualFXController.playCatchFruit(transform.position, transform.rotation);
    }

    public override void reset()
    {
        base.reset();
        gameObject.SetActiveRecursively(true);
    }
}
