using UnityEngine;

/// <summary>
/// Knows the tile atlas: a SIZE by SIZE grid of cells. TILE_xy is the cell in column x (u, from the
/// left) and row y (v, from the bottom); its number is y * SIZE + x, so PaletteEditor's cast of
/// i * size + j names the same tile as its "TILE_" + j + i (with its size equal to SIZE).
/// </summary>
public class TileController : MonoBehaviour
{
	private const int SIZE = 8;

	public enum TileType
	{
		TILE_00, TILE_10, TILE_20, TILE_30, TILE_40, TILE_50, TILE_60, TILE_70,
		TILE_01, TILE_11, TILE_21, TILE_31, TILE_41, TILE_51, TILE_61, TILE_71,
		TILE_02, TILE_12, TILE_22, TILE_32, TILE_42, TILE_52, TILE_62, TILE_72,
		TILE_03, TILE_13, TILE_23, TILE_33, TILE_43, TILE_53, TILE_63, TILE_73,
		TILE_04, TILE_14, TILE_24, TILE_34, TILE_44, TILE_54, TILE_64, TILE_74,
		TILE_05, TILE_15, TILE_25, TILE_35, TILE_45, TILE_55, TILE_65, TILE_75,
		TILE_06, TILE_16, TILE_26, TILE_36, TILE_46, TILE_56, TILE_66, TILE_76,
		TILE_07, TILE_17, TILE_27, TILE_37, TILE_47, TILE_57, TILE_67, TILE_77
	}

	/// <summary>
	/// UV corners of the named tile's cell, e.g. TILE_21 gives v0 = (0.25, 0.125) with SIZE 8.
	/// </summary>
	public Tile getTextCoords(string name)
	{
		int n = (int)System.Enum.Parse(typeof(TileType), name);
		float step = 1f / SIZE;
		float u = (n % SIZE) * step;
		float v = (n / SIZE) * step;

		Tile tile = new Tile();
		tile.v0 = new Vector2(u, v);
		tile.v1 = new Vector2(u + step, v);
		tile.v2 = new Vector2(u + step, v + step);
		tile.v3 = new Vector2(u, v + step);
		return tile;
	}
}
