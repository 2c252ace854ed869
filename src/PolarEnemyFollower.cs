/*
 * Billboard polar enemy that only repositions and orientates on reset.
 */
using UnityEngine;

public class PolarEnemyFollower : PolarElementBillboard
{

    public override void reset()
    {
        moveToWorldPosition();
        orientateAsBillboard();
    }
}
