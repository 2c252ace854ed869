/*
 * Builds a PolarCloud from the prefab named by the source's getPrefabName and copies the static
 * flag; the source must be a CartesianPlatformAttacheable.
 */
using UnityEngine;

public class CreatorPolarCloud : PolarCreator
{
	public CreatorPolarCloud(CartesianElement cartesianElement) : base(cartesianElement)
	{
	
	}
	
	protected override PolarElement create ()
	{
        CartesianPlatformAttacheable attacheableCartesian = cartesianElement as CartesianPlatformAttacheable;
        var polarCloud = newInstance(attacheableCartesian.getPrefabName()).GetComponent<PolarCloud>();
        polarCloud.isStatic = cartesianElement.isStatic;
        return polarCloud;
	}
}
