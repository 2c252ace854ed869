using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The round view of a CartesianPlanet. Height h and angle t of the flat strip become the point h
/// away from the centre, t radians clockwise from straight up, so the camera rolls by minus t to
/// keep a point on top. link makes the polar twin of every cartesian element and builds the disc,
/// core and sky meshes from the planet's TileMap.
/// </summary>
public class PolarPlanet : GameElement
{
	public CartesianPlanet cartesianPlanet;

	public GameObject skyObj;
	public GameObject discObj;
	public GameObject core;

	private PolarElement[] polarElements = new PolarElement[0];

	public Vector3 center { get { return transform.position; } }

	/// <summary>
	/// heightAngle is (height, angle in radians). Angle 0 is straight up, pi/2 to the right:
	/// (2, pi/2) on a planet at the origin gives (2, 0, 0).
	/// </summary>
	public Vector3 polarToWorld(Vector2 heightAngle)
	{
		float h = heightAngle.x;
		float t = heightAngle.y;
		return center + new Vector3(h * Mathf.Sin(t), h * Mathf.Cos(t), 0f);
	}

	/// <summary>
	/// Runs after cartesianPlanet.link, which fills its element list.
	/// </summary>
	public override void link()
	{
		List<PolarElement> twins = new List<PolarElement>();
		foreach (CartesianElement elem in cartesianPlanet.elems) {
			PolarElement twin = elem.addPolarElement(this);
			if (twin != null) {
				twins.Add(twin);
			}
		}
		polarElements = twins.ToArray();

		foreach (PolarElement pe in polarElements)
			pe.link();

		buildMeshes();
	}

	public override void reset()
	{
		foreach (PolarElement pe in polarElements)
			pe.reset();
	}

	public override void update()
	{
		foreach (PolarElement pe in polarElements)
			pe.update();
	}

	public override void fixedUpdate()
	{
		foreach (PolarElement pe in polarElements)
			pe.fixedUpdate();
	}

	public override void onPause()
	{
		foreach (PolarElement pe in polarElements)
			pe.onPause();
	}

	public override void onResume()
	{
		foreach (PolarElement pe in polarElements)
			pe.onResume();
	}

	/// <summary>
	/// Disc: every ground tile. Core: one triangle per column from the ground to the centre. Sky:
	/// one column per tile column from the ground to the sky, split at skyMidPoint.
	/// </summary>
	private void buildMeshes()
	{
		TileMap tileMap = cartesianPlanet.tileMap;
		tileMap.link();

		int cols = cartesianPlanet.cols;
		int rows = cartesianPlanet.rows;
		TileMesh discMesh = new TileMesh(tileMap, cartesianPlanet, this, 4 * cols * rows, 6 * cols * rows);
		TileMesh coreMesh = new TileMesh(tileMap, cartesianPlanet, this, 3 * cols, 3 * cols);
		TileMesh skyMesh = new TileMesh(tileMap, cartesianPlanet, this, 6 * cols, 12 * cols);

		for (int i = 0; i < cols; i++) {
			for (int j = 0; j < rows; j++) {
				discMesh.addGroundTile(i, j);
			}
			coreMesh.addCoreTile(i);
			skyMesh.addCoreSkyTile(i);
		}

		storeMesh(discObj, discMesh);
		storeMesh(core, coreMesh);
		storeMesh(skyObj, skyMesh);
	}

	/// <summary>
	/// TileMesh gives world points; they are stored in the object's own space.
	/// </summary>
	private void storeMesh(GameObject obj, TileMesh tileMesh)
	{
		for (int k = 0; k < tileMesh.vertices.Length; k++) {
			tileMesh.vertices[k] = obj.transform.InverseTransformPoint(tileMesh.vertices[k]);
		}

		Mesh mesh = new Mesh();
		tileMesh.store(mesh);
		obj.GetComponent<MeshFilter>().mesh = mesh;
	}
}
