/*
 * Each update moves to its world position and faces as a billboard.
 */
using UnityEngine;

public class PolarPlatform : PolarElement
{
    public override void update()
    {
        moveToWorldPosition();
        orientateAsBillboard();
    }
}
