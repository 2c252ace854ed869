/*
 * Creates a platform's polar counterpart by instantiating the prefab named after its platformType,
 * e.g. CartesianCloud, and returning its PolarElement.
 */
using UnityEngine;

public class CreatorPolarPlatform : PolarCreator {

	public CreatorPolarPlatform(CartesianElement cartesianElement): base(cartesianElement){
	
	}
	
	protected override PolarElement create()
    {
		
		
		CartesianPlatform platform = cartesianElement as CartesianPlatform;

		string polarPlatformName = platform.platformType.ToString (); 
		
		GameObject go = this.newInstance(polarPlatformName); 
		
		return go.GetComponent<PolarElement>();
	}
}
