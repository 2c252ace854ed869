/*
 * Destroys its GameObject once timeToDestroy seconds have passed, calling the overridable
 * doAfterDestroy hook just before.
 */
using UnityEngine;

/// <summary>
/// TimeOut destroy.
/// </summary>
public class TimeOutDestroy : MonoBehaviour
{
	public float timeToDestroy = 10.0f;
	
	private float currentTime;
	
	public void Start()
	{
		currentTime = timeToDestroy;
	}
	
	public void Update()
	{
		currentTime -= Time.deltaTime;
		if(currentTime < 0)
		{
			doAfterDestroy();
			Destroy(gameObject);
		}
	}
	
	protected virtual void doAfterDestroy()
	{
		
	}
}
