/*
 * Holds a level's sky and planet colors and writes them into the materials of the linked world's
 * sky, disc and core. link must run before applyColors.
 */
using UnityEngine;

public class WorldColorContainer : MonoBehaviour {

    public const int NUMBER_OF_SKY_COLORS = 3;
    public const int NUMBER_OF_PLANET_COLORS = 5;

    private WorldController worldController;

    public Color[] skyColors = new Color[NUMBER_OF_SKY_COLORS];
    public Color[] planetColors = new Color[NUMBER_OF_PLANET_COLORS];

    public void link(WorldController worldController) {
        this.worldController = worldController;
    }

    public void applyColors() {
        applySkyColors(worldController.polarPlanet.skyObj.renderer.material);
        applyPlanetColors(worldController.polarPlanet.discObj.renderer.material);
        applyCoreColors(worldController.polarPlanet.core.renderer.material);
    }

    public void applySkyColors(Material m) {
        // The sky shader properties take no underscore, unlike the planet and core ones below.
        m.SetColor("Color01", skyColors[0]);
        m.SetColor("Color02", skyColors[1]);
        m.SetColor("Color03", skyColors[2]);
    }

    /// <summary>
    /// Only the first two of the five planet colors are written; the core reuses the first.
    /// </summary>
    public void applyPlanetColors(Material m) {
        m.SetColor("_Color01", planetColors[0]);
        m.SetColor("_Color02", planetColors[1]);
    }

    public void applyCoreColors(Material m) {
        m.SetColor("_Color01", planetColors[0]);
    }
}
