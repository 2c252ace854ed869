/*
 * Creates a ship's polar counterpart with newInstance called without a name and returns its
 * PolarElement.
 */
using UnityEngine;

public class CreatorPolarShip : PolarCreator {

    public CreatorPolarShip(CartesianElement cartesianElement) : base(cartesianElement) { }

    protected override PolarElement create()
    {

        return newInstance().GetComponent<PolarElement>();
    }

}
