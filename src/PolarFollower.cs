/*
 * Polar element that moves to its world position on every update and reset, with no billboard
 * orientation.
 */
using UnityEngine;

public class PolarFollower : PolarElement
{

    public override void update()
    {
        moveToWorldPosition();
    }

    public override void reset()
    {
        moveToWorldPosition();
    }
}
