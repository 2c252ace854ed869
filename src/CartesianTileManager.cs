using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flat side of the PlanetManager prototype: link gathers the tiles laid out as its children.
/// </summary>
public class CartesianTileManager : MonoBehaviour
{
	public Transform[] tiles = new Transform[0];

	public void link()
	{
		List<Transform> children = new List<Transform>();
		foreach (Transform tile in transform) {
			children.Add(tile);
		}
		tiles = children.ToArray();
	}
}
