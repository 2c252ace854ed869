/*
 * Ship billboard whose onFruitsToShip plays the fruits effect at its position and rotation.
 */
using UnityEngine;

public class PolarShip : PolarElementBillboard
{
    public Animation shipAnimation;
    public GameObject rocketsRoot;

    public void onFruitsToShip()
    {
        PlanetGameController.Instance.visualFXController.playFruitsToShip(this.transform.position, this.transform.rotation); 
    }   
}
