/*
 * Marks a tile quad with its tile type and its grid index.
 */
using UnityEngine;

public class TileType : MonoBehaviour {
    public TileController.TileType tileType;
    public TileIndex tileIndex = new TileIndex();

}
