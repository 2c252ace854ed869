/*
 * Billboard polar smasher that only repositions and orientates on reset.
 */
using UnityEngine;

public class PolarEnemySmasher : PolarElementBillboard
{
    public override void reset()
    {
        moveToWorldPosition();
        orientateAsBillboard();
    }
}
