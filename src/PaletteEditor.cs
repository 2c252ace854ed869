/*
 * Shows the tile palette and tracks the selected tile. load lays out a size × size grid of quads
 * offset from the planet's groundCenter, each showing one atlas cell and tagged with its TileType.
 * Update turns a left click into a cell index through cartesianToTileIndex and stores that cell's
 * type in selectedTile, which PaintTilesEditor paints with. Keys 1 and 2 select the cells named
 * for indices (0,0) and (1,0).
 */
using UnityEngine;

public class PaletteEditor : MonoBehaviour
{
    public CartesianPlanet cartesianPlanet;
    public Material mat;
    public Mesh simplePlane;
    public Vector3 offset;
    public int size;
    public int width;
    public int height;
    public float tileWidth;
    public float tileHeight;
    public TileController.TileType selectedTile;
    public TileController tileController;

    public void load()
    {
        GameObject palette = GameObject.Find("PaletteEditor");
        // width, height and size are ints, so the division truncates before the result is stored
        // as a float: height 10 with size 4 gives 2.
        tileHeight = height / size;
        tileWidth = width / size;
        Vector3 startPos = cartesianPlanet.groundCenter + offset;
        startPos.y += tileHeight / 2;

        for (int j = 0; j < size; j++)
        {
            startPos.x = cartesianPlanet.groundCenter.x + offset.x + tileWidth / 2;
            for (int i = 0; i < size; i++)
            {
                // Names take (j, i) here, and Update looks cells up with (ti.j, ti.i), so the two
                // stay in step.
                string name = indexToGameObjectName(j, i);
                if (GameObject.Find(name) == null) {
                    GameObject tile = new GameObject(name);
                    tile.transform.parent = palette.transform;
                    tile.transform.position = startPos;
                    TileType tt = tile.AddComponent<TileType>();
                    MeshRenderer mr = tile.AddComponent<MeshRenderer>();
                    MeshFilter mf = tile.AddComponent<MeshFilter>();
                    // The enum value is i * size + j: with size 4, the cell at i = 1, j = 2 gets
                    // value 6.
                    tt.tileType = (TileController.TileType)(i*size + j);
                    mf.mesh = simplePlane;
                    mr.material = new Material(mat);
                    mr.material.mainTextureScale = new Vector2(1f / size, 1f / size);

                    // The atlas name is built from j then i, without padding: j = 1, i = 2 gives
                    // TILE_12.
                    Tile t = tileController.getTextCoords("TILE_" + j + i);

                    mr.material.mainTextureOffset = t.v0;
                    tile.transform.localScale = new Vector3(tileWidth / 2, tileHeight / 2, 1);
                }
                startPos.x += tileWidth;
            }
            startPos.y += tileHeight;
        }
    }

    private string indexToGameObjectName(int i, int j)
    {
        if (i < 10)
        {
            if (j < 10)
            {
                return "Palette_0" + i + "0" + j;
            }
            else
            {
                return "Palette_0" + i + "" + j;
            }
        }
        else
        {
            if (j < 10)
            {
                return "Palette_" + i + "0" + j;
            }
            else
            {
                return "Palette_" + i + "0" + j;
            }
        }
    }

    /// <summary>
    /// Shifts the point to the palette origin above the ground radius and scales it so the palette
    /// spans 0 to 1 on each axis. It then subtracts normalizeVector.
    /// </summary>
    public Vector3 cartesianToNormalized(Vector3 pos)
    {
        //move origin 
        pos -= cartesianPlanet.center + offset;

        pos.y -= cartesianPlanet.groundRadius;

        //set from 0 to size in each axes
        pos.x /= size*tileWidth;
        pos.y /= size*tileHeight;

        //set origin to lower left corner
        pos -=  cartesianPlanet.normalizeVector;

        return pos;
    }
    
    /// <summary>
    /// Undoes the normalizeVector shift, scales by size and floors, then clamps to 0..size-1. For
    /// example, x = 0.6 with size 4 gives 2, and points off the palette snap to the nearest edge
    /// cell.
    /// </summary>
    public TileIndex normalizedToTileIndex(Vector3 pos) {

        pos += cartesianPlanet.normalizeVector;

        TileIndex ti = new TileIndex();
        ti.i = (int)Mathf.Floor(pos.x * size);
        ti.j = (int)Mathf.Floor(pos.y * size);
        ti.i = Mathf.Min(Mathf.Max(ti.i, 0), size - 1);
        ti.j = Mathf.Min(Mathf.Max(ti.j, 0), size - 1);

        return ti;
    }

    public TileIndex cartesianToTileIndex(Vector3 pos)
    {
        //take worldPosition to normalized Position
        Vector3 posN = cartesianToNormalized(pos);

        return normalizedToTileIndex(posN);
    }

	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            Vector3 mousePos = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
            TileIndex ti = cartesianToTileIndex(mousePos);

            string name = indexToGameObjectName(ti.j, ti.i);
            GameObject tile = GameObject.Find(name);
            Debug.Log(tile.name + " " + ti.i + " " + ti.j);
            selectedTile = tile.GetComponent<TileType>().tileType;
        }

        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            string name = indexToGameObjectName(0, 0);
            GameObject tile = GameObject.Find(name);
            selectedTile = tile.GetComponent<TileType>().tileType;

        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            string name = indexToGameObjectName(1, 0);
            GameObject tile = GameObject.Find(name);
            selectedTile = tile.GetComponent<TileType>().tileType;

        }
	}
}
