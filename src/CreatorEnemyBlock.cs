/*
 * Builds the polar counterpart for block-style enemies. It copies the block color when the prefab
 * has a PolarEnemyBlock, and copies the static flag in every case.
 */
using UnityEngine;

public class CreatorEnemyBlock : PolarCreator
{
    public CreatorEnemyBlock(CartesianElement cartesianElement)
		: base(cartesianElement)
	{
	
	}
	
	protected override PolarElement create()
	{
        PolarElement element = newInstance().GetComponent<PolarElement>();

        // In that branch the cast requires the source to be a CartesianEnemyBlock.
        if (element is PolarEnemyBlock)
        {
            PolarEnemyBlock block = element as PolarEnemyBlock;
            block.color = (cartesianElement as CartesianEnemyBlock).color;
        }

        element.isStatic = cartesianElement.isStatic;
        return element;
	}
}
