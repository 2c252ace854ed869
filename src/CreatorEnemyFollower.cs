/*
 * Builds a polar element from the default prefab through newInstance and copies only the source's
 * static flag.
 */
using UnityEngine;

public class CreatorEnemyFollower : PolarCreator
{

    public CreatorEnemyFollower(CartesianElement cartesianElement)
        : base(cartesianElement)
    {

    }

    protected override PolarElement create()
    {
        PolarElement element = newInstance().GetComponent<PolarElement>();
        element.isStatic = cartesianElement.isStatic;
        return element;
    }
}
