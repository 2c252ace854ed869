using UnityEngine;
public class PolarStructure: PolarElement {

	
	/// <summary>
	/// Positioned once at reset, not every frame.
	/// </summary>
	public override void reset(){
		moveToWorlPosition();
		orientateAsBillboard();
	}

}
