/*
 * Action whose perform call starts the linked path follower through onStart.
 */
using UnityEngine;

public class ActionStartPathFollower : Action
{
    public CartesianPathFollower cartesianPathFollower;

    public override void perform()
    {
        cartesianPathFollower.onStart();
    }
}
