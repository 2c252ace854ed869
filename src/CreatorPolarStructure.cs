/*
 * Creates a structure's polar counterpart from the prefab named by getPrefabName, so each row
 * position, e.g. CartesianStructure_RIGHT, has its own prefab.
 */
using UnityEngine;

public class CreatorPolarStructure : PolarCreator {
	
	public CreatorPolarStructure(CartesianElement cartesianElement): base(cartesianElement){}
	
		
	protected override PolarElement create(){
		
        CartesianPlatformAttacheable attacheable = this.cartesianElement as CartesianPlatformAttacheable; 
		GameObject go = this.newInstance(attacheable.getPrefabName()); 
		
		return go.GetComponent<PolarElement>();
	}

}
