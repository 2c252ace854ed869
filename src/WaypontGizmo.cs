/*
 * Draws a small translucent sphere at the object's position in the Scene view.
 */
using UnityEngine;

public class WaypontGizmo : MonoBehaviour
{	
	void OnDrawGizmos()
	{
		Gizmos.color = new Color (255, 0, 0, 0.2f);
		Gizmos.DrawSphere (transform.position, 0.1f);
	}
}
