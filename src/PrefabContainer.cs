using UnityEngine;

/// <summary>
/// Prefab container.
/// It contains both polar & cartesian prefabs.
/// This container lives for a given level (for polar prefabs, some sprite atlases may be used just for this level).
/// When looking for a prefab use function getPrefabFromListByName,
/// The matcher function is setted up in each PrefabContainer,
/// this avoids to put a switch somewhere.
/// </summary>
public class PrefabContainer : MonoBehaviour 
{
	public const string POLAR_PREFAB_PATH = "Prefabs/PolarPrefabs";
	public const string CARTESIAN_PREFAB_PATH = "Prefabs/CartesianPrefabs";

	public const string CARTESIAN_PREFIX = "Cartesian";
	public const string POLAR_PREFIX = "Polar";
	
	//To avoid errors in prefabs list definition, we can delete this var and return new 
	//instances from function getPolarPrefab & getCartesianPrefab
	public GameObject cartesianElement;
	
	public Object[] polarPrefabs;
	public Object[] cartesianPrefabs;

	/// <summary>
	/// Every asset under the two Resources folders is loaded once when the container wakes.
	/// </summary>
	void Awake()
	{
		polarPrefabs = Resources.LoadAll(POLAR_PREFAB_PATH, typeof(Object));
		cartesianPrefabs = Resources.LoadAll(CARTESIAN_PREFAB_PATH, typeof(Object));
	}
	
	//----
	//Polar
	//----
	public Object getPolarPrefab(CartesianElement cartesianElement)
	{
		// A type named CartesianX looks up the prefab named PolarX.
		return getPolarPrefabByName(cartesianElement.GetType().Name);
	}
	
	public Object getPolarPrefabByName(string prefabName)
	{
		return this.getPrefabFromListByName(polarPrefabs, POLAR_PREFIX + getCanonicalNameFromCartesian(prefabName));
	}
	
	//----
	//Cartesian
	//----
	public Object getCartesianPrefab(CartesianElement cartesianElement)
	{
		// Cartesian lookup uses the object name, not the type name.
		return getCartesianPrefabByName(cartesianElement.name);
	}
	
	public Object getCartesianPrefabByName(string prefabName)
	{
		return this.getPrefabFromListByName(cartesianPrefabs, prefabName);
	}
	

	/// <summary>
	/// Linear search by exact name; the first match wins and null is returned when none matches.
	/// </summary>
	private Object getPrefabFromListByName(Object[] prefabs, string prefabName)
	{
		foreach(Object obj in prefabs)
		{
			if (prefabName == obj.name)
				return obj;
		}
		
		return null;	
	}
	
	private string getCanonicalNameFromCartesian(string name)
	{
		// Replace removes every occurrence of the prefix, not only a leading one.
		return name.Replace(CARTESIAN_PREFIX, string.Empty);
	}
	
	private string getCanonicalNameFromPolar(string name)
	{
		return name.Replace(POLAR_PREFIX, string.Empty);
	}
	
	private bool compareCartesianAndPolar(string cartesianName, string polarName)
	{
		return this.getCanonicalNameFromCartesian(cartesianName) == this.getCanonicalNameFromPolar(polarName);
	}
	
}
