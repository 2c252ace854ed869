/*
 * Moves its object back and forth along one chosen axis, around the coordinate it had when that
 * axis was chosen, and carries along anything that collides with it by making it a child.
 */
using UnityEngine;

public class CartesianMovement : MonoBehaviour 
{
	public int axis; //0 = x; 1 = y; 2 = z
	int lastAxis;
	public float HHalfMovement;
	public float speed;
	public float center;

	/// <summary>
	/// This position is kept between frames and written to the transform every Update, so any
	/// outside move of the object is overwritten.
	/// </summary>
	Vector3 newPos;
	
	// Use this for initialization
	void Start () 
	{
		calculateCenter();
		newPos = transform.position;
        lastAxis = axis;
	}
	
	void calculateCenter()
	{
		if(axis == 0) //x
		{
			center = transform.position.x;
		}
		
		else if(axis == 1) //y
		{
			center = transform.position.y;
		}
		
		else if(axis == 2) //z
		{
			center = transform.position.z;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(lastAxis != axis)
		{
			calculateCenter();
			lastAxis = axis;
		}
		
		calculateNextPosition();
		transform.position = newPos;
	}
	
	void calculateNextPosition()
	{
		if(axis == 0) //x
		{
			newPos.x += speed * Time.deltaTime;
			// Crossing either edge reverses the direction; for example, center 0 and HHalfMovement
			// 2 bounce the object between about -2 and 2.
			if(newPos.x >= center + HHalfMovement || newPos.x < center - HHalfMovement)
			{
				speed = -speed;
			}
		}
		
		else if(axis == 1) //y
		{
			newPos.y += speed * Time.deltaTime;
			if(newPos.y >= center + HHalfMovement || newPos.y < center - HHalfMovement)
			{
				speed = -speed;
			}
		}
		
		else if(axis == 2) //z
		{
			newPos.z += speed * Time.deltaTime;
			if(newPos.z >= center + HHalfMovement || newPos.z < center - HHalfMovement)
			{
				speed = -speed;
			}
		}
		
		
	}
	
	public void OnCollisionEnter(Collision collision)
	{
		collision.collider.gameObject.transform.parent = transform;
	}
	
	public void OnCollisionExit(Collision collision)
	{
		collision.collider.gameObject.transform.parent = null;
	}
	
}
