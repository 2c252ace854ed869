/*
 * Fits this object's BoxCollider to the main orthographic camera's view, using full width and a
 * factor of its height.
 */
using UnityEngine;

/// <summary>
/// Auto fit camera.
/// </summary>
public class AutoFitCamera : MonoBehaviour
{
	
	private float factor = 0.95f;
	
	// Use this for initialization
	void Start()
	{
		fitCollider();
	}
	
	public void fitCollider()
	{
		float height = Camera.mainCamera.orthographicSize * 2.0f;
		float aspect = Camera.mainCamera.aspect;
		
		BoxCollider collider = GetComponent<BoxCollider>();
		collider.size = new Vector3(height * aspect, height * factor, 0);
		// For example, with orthographicSize 5 the height is 10, the box height is 9.5, and the
		// centre y is -0.5.
		collider.center = new Vector3(0, -height * (1-factor),0);
	}
}
