using UnityEngine;

/// <summary>
/// Auto fit plane camera.
/// </summary>
public class AutoFitPlaneCamera : MonoBehaviour
{
	private float factor = 0.5f;
	
	// Use this for initialization
	void Start()
	{
		fitPlane();
	}
	
	private void fitPlane()
	{
		float height = Camera.mainCamera.orthographicSize * 2.0f;
		float aspect = Camera.mainCamera.aspect;
		
		// Half the view: orthographicSize 5 and aspect 1.5 give 7.5 by 5.
		transform.localScale = new Vector3(height * aspect * factor, height * factor, 0);
	}
}
