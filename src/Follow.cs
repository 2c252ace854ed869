/*
 * Each physics step moves toward target by the fraction smooth × step time of the remaining gap; a
 * fraction above 1 is capped, which lands exactly on target.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
	public GameObject target;
	public float smooth = 1f;

	// Use this for initialization
	void Start () {
		transform.position = target.transform.position;
	}

	void FixedUpdate () {
		float t = smooth * Time.deltaTime;
		if ( t > 1.0f){
			Debug.LogError ( "t > 1.0f" );
			t = 1.0f;
		}
		transform.Translate (  (target.transform.position - transform.position)*t, Space.World );
	}
}
