/*
 * Billboard coin that hides when collected and shows again on reset.
 */
using UnityEngine;

public class PolarCoin : PolarElementBillboard
{

    public void onRecollected()
    {
        gameObject.active = false;
    }

    public override void reset()
    {
        gameObject.active = true;
    }
}
