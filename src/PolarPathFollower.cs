/*
 * Polar element drawn in the editor as a faint white sphere.
 */
using UnityEngine;

public class PolarPathFollower: PolarElement {

	void OnDrawGizmos()
	{
		Gizmos.color = new Color (255, 255, 255, 0.2f);
		Gizmos.DrawSphere (transform.position, 0.3f);
	}
}
