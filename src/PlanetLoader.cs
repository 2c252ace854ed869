/*
 * Paints tiles from placed markers. Each CartesianElementCollider under the planet selects the
 * planes under the scene object named Planes that share its tile index. Those planes take the
 * marker's texture region from the atlas and its tile type, and then every marker is destroyed.
 */
using UnityEngine;

public class PlanetLoader : MonoBehaviour 
{
	public CartesianPlanet cartesianPlanet;
	public PaintTilesEditor paintTilesEditor;
	public void loadLevel ()
	{
        MeshRenderer[] planes = GameObject.Find("Planes").GetComponentsInChildren<MeshRenderer>();
        CartesianElementCollider[] elms = cartesianPlanet.GetComponentsInChildren<CartesianElementCollider>();

        foreach (CartesianElementCollider elm in elms)
        {
			TileIndex cTileIndex = cartesianPlanet.cartesianToTileIndex(elm.transform.position);
             foreach (MeshRenderer plane in planes)
            {			
				TileIndex pTileIndex = cartesianPlanet.cartesianToTileIndex(plane.transform.position);
				
                // Matching planes get a texture scale of 1/size, so a size of 4 gives 0.25, one
                // cell of a 4 by 4 atlas, offset to the tile's v0.
                if(cTileIndex.i == pTileIndex.i && cTileIndex.j == pTileIndex.j)
                {
					//cambiar textura
					plane.material.mainTextureScale = new Vector2(1f/paintTilesEditor.paletteEditor.size, 1f/paintTilesEditor.paletteEditor.size);
					Tile tile = paintTilesEditor.paletteEditor.tileController.getTextCoords(elm.tileType.ToString());
					plane.material.mainTextureOffset = tile.v0;
					plane.gameObject.GetComponent<TileType>().tileType = elm.tileType;																			
                }
            }
        }
		
		foreach (CartesianElementCollider elm in elms)
		{
			Destroy(elm.gameObject);
		}
	}
}
