/*
 * Builds the PolarFruit counterpart and stores it back on the CartesianFruit, which later forwards
 * collection to it.
 */
using UnityEngine;

public class CreatorPolarFruit : PolarCreator {
	
	public CreatorPolarFruit(CartesianElement cartesianElement) : base(cartesianElement)
	{
	
	}
	
	protected override PolarElement create ()
	{
        PolarFruit polarFruit = newInstance().GetComponent<PolarFruit>();

        CartesianFruit cartesianFruit = cartesianElement as CartesianFruit;
        cartesianFruit.polarFruit = polarFruit;
		
		return polarFruit;
	}
}
