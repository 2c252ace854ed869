/*
 * Structure piece whose polar counterpart is built by CreatorPolarStructure.
 */
using UnityEngine;

public class CartesianStructure : CartesianPlatformAttacheable{
	
	
	protected override PolarCreator getPolarCreator(){
	
		return new CreatorPolarStructure(this);
		
	}
	
	
}
