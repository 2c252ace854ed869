/*
 * Helpers that set the active flag of an object and, when hasChildren is set, of its direct
 * children only; deeper descendants are not touched.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public void showElement(GameObject o, bool hasChildren = false)
	{
		o.active = true;
		if (hasChildren)
		{
			foreach(Transform child in o.transform)
			{
				child.gameObject.active = true;
			}
		}
	}
	
	public void hideElement(GameObject o, bool hasChildren = false)
	{
		o.active = false;
		if (hasChildren)
		{
			foreach(Transform child in o.transform)
			{
				child.gameObject.active = false;
			}
		}		
	}
}
