/*
 * Action whose perform call puts the linked path follower into its IDLE state.
 */
using UnityEngine;

public class ActionStopPathFollower : Action
{

    public CartesianPathFollower cartesianPathFollower;

    public override void perform()
    {

        cartesianPathFollower.onStop();
    }
}
