/*
 * Builds the polar counterpart of a cartesian element. A subclass's create makes the object,
 * usually through newInstance, which instantiates a prefab found by the controller's prefab
 * container and multiplies its x and y scale by the cartesian element's scale. addPolarElement
 * links the two elements both ways, parents the new object under the polar planet and places it at
 * getWorldPosition. When create returns null, nothing is attached and the element's existing
 * polarElement is left as it was.
 */
using UnityEngine;

/// <summary>
/// Polar creator.
/// It is called from CartesianElement
/// It handles the process of creating a PolarElement
/// </summary>
public abstract class PolarCreator {
	protected CartesianElement cartesianElement;

	public PolarCreator(CartesianElement cartesianElement)
	{
		this.cartesianElement = cartesianElement;
	}
	
    public PolarElement addPolarElement(PolarPlanet polarPlanet)
    {
        PolarElement polarElement = create();

        if (polarElement == null)
            return null;

        polarElement.polarPlanet = polarPlanet;
        polarElement.cartesianElement = this.cartesianElement;

        polarElement.gameObject.transform.parent = polarPlanet.transform;
        // getWorldPosition is called only after polarPlanet and cartesianElement are set on the
        // new element and it has been parented.
        polarElement.gameObject.transform.position = polarElement.getWorldPosition();

        cartesianElement.polarElement = polarElement;

        return polarElement;
    }
	
	
	protected abstract PolarElement create();
	
	protected GameObject newInstance()
	{
		// With no name given, the prefab is chosen from the cartesian element's type.
		return applyScale(GameObject.Instantiate(PlanetGameController.Instance.prefabContainer.getPolarPrefab(cartesianElement)) as GameObject);
	}
	
	protected GameObject newInstance(string prefabName)
	{
		return applyScale(GameObject.Instantiate(PlanetGameController.Instance.prefabContainer.getPolarPrefabByName(prefabName)) as GameObject);
	}

	private GameObject applyScale(GameObject polarObject)
	{
		Vector3 cartesianScale = this.cartesianElement.gameObject.transform.localScale;

		Vector3 instanceScale = polarObject.transform.localScale;
		// A prefab scale of (2,1,1) with a cartesian scale of (0.5,3,1) gives (1,3,1); z is kept
		// from the prefab.
		instanceScale.x *= cartesianScale.x;
		instanceScale.y *= cartesianScale.y;

		polarObject.transform.localScale = instanceScale;
		
		return polarObject;
	}
}
