using UnityEngine;

/// <summary>
/// Builds the polar thorns from the default prefab; they follow their source only if it moves.
/// </summary>
public class CreatorPolarThorns : PolarCreator
{
	public CreatorPolarThorns(CartesianElement cartesianElement) : base(cartesianElement)
	{
	}

	protected override PolarElement create()
	{
		PolarElement element = newInstance().GetComponent<PolarElement>();
		element.isStatic = cartesianElement.isStatic;
		return element;
	}
}
