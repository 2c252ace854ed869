/*
 * Holds prefab references assigned in the Inspector for each placeable kind, with polar and
 * cartesian variants, and has no behaviour of its own.
 */
using UnityEngine;

public class PrefabController : MonoBehaviour {
	public GameObject polarCloudPrefab;

	public GameObject polarFruitPrefab;
	public GameObject polarMovingPlatformPrefab;
	public GameObject polarCoinPrefab;
	public GameObject polarSeedPrefab;
	public GameObject polarShipPrefab;
	public GameObject polarSpinnerPrefab;
	public GameObject polarSpringPrefab;
	public GameObject polarThornsPrefab;

	public GameObject cartesianCloudPrefab;

	public GameObject polarPathFollowerPrefab;

	public GameObject polarPlatformPrefab;

}
