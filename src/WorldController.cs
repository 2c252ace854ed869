/*
 * Root of a level scene. It announces itself to the game controller on Awake. It forwards link,
 * reset, update, fixedUpdate, pause and resume to its cartesian and polar planets, in that order.
 */
using UnityEngine;

public class WorldController : GameElement {

    public CartesianPlanet cartesianPlanet;
    public PolarPlanet polarPlanet;

    public WorldColorContainer worldColorContainer;

    public int requiredFruits = 1;

    private void Awake()
    {
        // With no controller in the scene, the world does not register, and nothing links it from
        // here.
        if (PlanetGameController.Instance != null) {
            PlanetGameController.Instance.onLevelLoaded(this);
        }
    }

    public override void link() {
        cartesianPlanet.link();
        polarPlanet.link();
        worldColorContainer = GetComponentInChildren<WorldColorContainer>();
        // Colors are optional; a level without a container keeps its material colors.
        if (worldColorContainer != null) {
            worldColorContainer.link(this);
            worldColorContainer.applyColors();
        }
    }

    public override void reset() {
        cartesianPlanet.reset();
        polarPlanet.reset();
    }

    public override void update() {
        cartesianPlanet.update();
        polarPlanet.update();
    }

    public override void fixedUpdate() {
        cartesianPlanet.fixedUpdate();
        polarPlanet.fixedUpdate();
    }

    public override void onPause() {
        cartesianPlanet.onPause();
        polarPlanet.onPause();
    }

    public override void onResume() {
        cartesianPlanet.onResume();
        polarPlanet.onResume();
    }
}
