/*
 * Stores one prefab reference on a scene object and has no behaviour.
 */
using UnityEngine;

public class PrefabElement : MonoBehaviour {

	public GameObject prefab;
	
}
