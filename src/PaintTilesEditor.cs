/*
 * Builds and paints the editable tile grid. load, called by LevelEditorLoader after linking,
 * creates one textured quad for each cell of the CartesianPlanet's cols × rows grid under the
 * Planes object. Each cell starts as TILE_00, and then PlanetLoader is asked to load the level
 * onto the grid. While Left Shift is held, Update paints the cell under the mouse with the
 * palette's selected tile. Cells are found by name, so load and Update must build names the same
 * way.
 */
using UnityEngine;

public class PaintTilesEditor : MonoBehaviour
{
    public CartesianPlanet cartesianPlanet;
    public Material mat;
    public Mesh simplePlane;
    public PaletteEditor paletteEditor;

    public PlanetLoader planetLoader;

	// Use this for initialization
	void Start () {
        GameObject.Find("LevelEditorLoader").GetComponent<LevelEditorLoader>().isPlanetLevelEditorLoaded = true;
	}
	
    public void load()
    {
        GameObject tileMap = GameObject.Find("Planes");

        // Cell centers start half a tile in from groundCenter and step one tile at a time. y
        // advances once per row, and x is rewound at the start of each row.
        Vector3 startPos = cartesianPlanet.groundCenter;
        startPos.y += cartesianPlanet.tileHeight/2;
        int cols = cartesianPlanet.cols;
        int rows = cartesianPlanet.rows;

        for (int j = 0; j < rows; j++)
        {
            startPos.x = cartesianPlanet.groundCenter.x + cartesianPlanet.tileWidth / 2;
            for (int i = 0; i < cols; i++)
            {
                string name = indexToGameObjectName(i, j);
                // Existing cells are kept, so calling load again only fills the missing ones.
                if (GameObject.Find(name) == null) {
                    GameObject tile = new GameObject(name);
                    tile.transform.parent = tileMap.transform;
                    tile.transform.position = startPos;
                    TileType tileType = tile.AddComponent<TileType>();
                    MeshRenderer mr = tile.AddComponent<MeshRenderer>();
                    MeshFilter mf = tile.AddComponent<MeshFilter>();
                    tileType.tileIndex.i = i;
                    tileType.tileIndex.j = j;
                    tileType.tileType = TileController.TileType.TILE_00;
                    mf.mesh = simplePlane;
                    mr.material = new Material(mat);
                    tile.transform.localScale = new Vector3(cartesianPlanet.tileWidth / 2, cartesianPlanet.tileHeight / 2, 1);
                    // Shows one cell of the size × size atlas; the offset below picks which one.
                    mr.material.mainTextureScale = new Vector2(1f / paletteEditor.size, 1f / paletteEditor.size);

                    Tile t = paletteEditor.tileController.getTextCoords("TILE_00");

                    mr.material.mainTextureOffset = t.v0;
                }
                startPos.x += cartesianPlanet.tileWidth;
            }
            startPos.y += cartesianPlanet.tileHeight;
        }
        planetLoader.loadLevel();
    }

    /// <summary>
    /// Zero-pads each index below 10 to two digits: i = 3, j = 12 gives Plane_0312.
    /// </summary>
    private string indexToGameObjectName(int i, int j)
    { 
        if(i<10)
        {
            if(j<10)
            {
                return "Plane_0"+i+"0"+j;
            }
            else
            {
                return "Plane_0"+i+""+j;
            }
        }
        else
        {
            if (j < 10)
            {
                return "Plane_"+i+"0"+ j;
            }
            else
            {
                return "Plane_" + i + "0" + j;
            }
        }
    }

	// Update is called once per frame
	void Update () {
        if(Input.GetKey(KeyCode.LeftShift) )
        {
            Vector3 mousePos = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
            // Runs every frame while Shift is down, so dragging the mouse paints a stroke.
            TileIndex ti = cartesianPlanet.cartesianToTileIndex(mousePos);

            string name = indexToGameObjectName(ti.i, ti.j);
            GameObject tile = GameObject.Find(name);
            tile.GetComponent<TileType>().tileType = paletteEditor.selectedTile;
            MeshRenderer mr = tile.GetComponent<MeshRenderer>();
            mr.material.mainTextureScale = new Vector2(1f / paletteEditor.size, 1f / paletteEditor.size);

            Tile t = paletteEditor.tileController.getTextCoords(paletteEditor.selectedTile.ToString());

            mr.material.mainTextureOffset = t.v0;
        }
	}
}
