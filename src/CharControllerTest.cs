/*
 * A keyboard test mover: A and D accelerate the rigidbody at 100 units per second squared, capped
 * at 10 either way, and its rotation and spin are zeroed each frame.
 */
using UnityEngine;

public class CharControllerTest : MonoBehaviour 
{
	const float MAX_V = 10f;
	const float xAcc = 100;

	private float xVelFactor;
	public float v;

	// Use this for initialization
	void Start () 
	{
		v = 0;
	}
	// Update is called once per frame
	void Update () 
	{
        if (Input.GetKey(KeyCode.A))
        {
            xVelFactor = -1;
        }
        else if (Input.GetKey(KeyCode.D))
        {
            xVelFactor = 1;
        }
		else
		{
			xVelFactor = 0;
		}
		
		// For example, from rest, a 0.02 s frame holding D gives a speed of 2.
		v = Mathf.Min(Mathf.Max(v+xAcc*xVelFactor*Time.deltaTime,-MAX_V), MAX_V);

		Debug.Log(v+xAcc*xVelFactor*Time.deltaTime + " " + Time.deltaTime);
		
		rigidbody.velocity = new Vector3(v, rigidbody.velocity.y, 0);
        transform.localRotation = Quaternion.identity;
		rigidbody.angularVelocity = Vector3.zero;
    }
}
