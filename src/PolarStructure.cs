/*
 * On reset it moves to its world position and faces as a billboard.
 */
using UnityEngine;
public class PolarStructure: PolarElement {

	
	public override void reset(){
		moveToWorldPosition();
		orientateAsBillboard();
	}

}
