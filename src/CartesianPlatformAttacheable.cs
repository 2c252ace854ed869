/*
 * Platform piece holding its owner and row position; getPrefabName joins runtime type and
 * position, e.g. CartesianStructure_LEFT.
 */
using UnityEngine;

public class CartesianPlatformAttacheable:CartesianElement
{
	public CartesianPlatform cartesianPlatform; 
	public enum AttachLocation{LEFT, RIGHT, CENTER, LEFT_RIGHT}
	public AttachLocation attachLocation = AttachLocation.LEFT_RIGHT; 
	

	public bool isAttachedToPlatform{
		get{return this.cartesianPlatform!=null; }
	}
	
	public string getPrefabName(){
		return this.GetType().Name + "_" + attachLocation.ToString();
	}
	
}
