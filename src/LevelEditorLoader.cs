/*
 * Sets up the level editor. It adds the editor scene on top of the current one. Once both the
 * level and the editor report loaded, it finds the editor objects by name, hands each the level's
 * CartesianPlanet, and builds the palette and the paintable grid.
 */
using UnityEngine;

public class LevelEditorLoader : MonoBehaviour
{
    public string level;

    public bool islevelLoaded = false;
    public bool isPlanetLevelEditorLoaded = false;
    public bool isLinked = false;

    public Material atlas;

	// Use this for initialization
	void Start () {
        Application.LoadLevelAdditiveAsync("PlanetLevelEditor");
        // Points the shared atlas material at an unlit shader for the editor view.
        atlas.shader = Shader.Find("Unlit/Texture");
	}
	
	// Update is called once per frame
	public void Update () {

        // Runs once, because isLinked stops any relinking. PaintTilesEditor.Start sets
        // isPlanetLevelEditorLoaded.
        if( !isLinked && islevelLoaded && isPlanetLevelEditorLoaded)
        {
            CartesianPlanet cp = GameObject.Find("CartesianPlanet").GetComponent<CartesianPlanet>();

            GameObject paintTiles = GameObject.Find("PaintTilesEditor");
            paintTiles.GetComponent<PaintTilesEditor>().cartesianPlanet = cp;

            GameObject paletteEditor = GameObject.Find("PaletteEditor");
            paletteEditor.GetComponent<PaletteEditor>().cartesianPlanet = cp;
            paletteEditor.GetComponent<PaletteEditor>().tileController = GameObject.Find("TileController").GetComponent<TileController>();

            GameObject worldController = GameObject.Find("WorldController");
            worldController.GetComponent<WorldController>().cartesianPlanet = cp;

            GameObject polarPlanet = GameObject.Find("PolarPlanet");
            polarPlanet.GetComponent<PolarPlanet>().cartesianPlanet = cp;

            GameObject tileMap = GameObject.Find("TileMap");
            tileMap.GetComponent<TileMap>().cartesianPlanet = cp;

            GameObject planetLoader = GameObject.Find("PlanetLoader");
            planetLoader.GetComponent<PlanetLoader>().cartesianPlanet = cp;

            // The palette loads first because PaintTilesEditor.load reads the palette's size and
            // tileController, and that controller is assigned just above.
            paletteEditor.GetComponent<PaletteEditor>().load();
            paintTiles.GetComponent<PaintTilesEditor>().load();
            isLinked = true;
        }
	}
}
