/*
 * Caches every Action on this object and its children at Awake; performActions then runs each one
 * in array order.
 */
using UnityEngine;

/// <summary>
/// Action Trigger
/// </summary>
public class ActionTrigger : MonoBehaviour
{
	private Action[] actions;
	
	public void Awake()
	{
		link();
	}
	
	public void link()
	{
		actions = GetComponentsInChildren<Action>();
		
	}
	
	public void performActions(){
		for(int i =0; i<actions.Length; ++i){
			actions[i].perform();
		}
	}
}
