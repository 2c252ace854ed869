using UnityEngine;

/// <summary>
/// UV corners of one atlas cell: v0 lower left, v1 lower right, v2 upper right, v3 upper left,
/// in the order TileMesh lays a tile's vertices.
/// </summary>
public class Tile
{
	public Vector2 v0;
	public Vector2 v1;
	public Vector2 v2;
	public Vector2 v3;
}
