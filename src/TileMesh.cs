/*
 * Builds the vertex, index and UV arrays for a mesh that wraps a rectangular tile grid around a
 * planet. Each add method lays tile corners out on a flat grid and shifts them by groundCenter. It
 * then maps them through cartesianPlanet.cartesianToPolar and polarPlanet.polarToWorld. The arrays
 * are sized once from the constructor's counts, add calls append at the vtxCount and faceCount
 * cursors, and store copies the arrays into a Mesh afterwards. Sky vertices sit one unit further
 * along +z than ground vertices.
 */
using UnityEngine;

public class TileMesh {
    private const float EPSILON = 0f;

	public CartesianPlanet cartesianPlanet;
	public PolarPlanet polarPlanet;

	/// <summary>
	/// These per-corner offsets push each quad's corners outward horizontally and vertically; as
	/// zero vectors they leave grid corners unchanged.
	/// </summary>
	private Vector3 horizontalEpsilon = new Vector3 ( 0f, 0f, 0f );
	private Vector3 verticalEpsilon = new Vector3 ( 0f, 0f, 0f );	

	public int cols;
	public int rows;

	public float tileWidth;
	public float tileHeight;

	/// <summary>
	/// Capacities are set by the caller: vtxLength counts vertices and faceLength counts triangle
	/// indices, not triangles. A ground or sky tile takes 4 and 6, a core tile 3 and 3, and a core
	/// sky tile 6 and 12; going past them throws IndexOutOfRangeException.
	/// </summary>
	public int vtxLength;
	public int faceLength;

	public Vector3[] vertices;
	public int[] triangles;
	
	public Vector2[] uv;

	// uv1에는 tilemap index로 만든 작은 텍스쳐를 넣어준다 - local space
	public Vector2[] uv1;

	/// <summary>
	/// These are write cursors: the next free slot in vertices, uv and uv1, and the next free slot
	/// in triangles.
	/// </summary>
	private int vtxCount;
	private int faceCount;

	private TileMap tileMap;

	/// <summary>
	/// Copies the grid size and tile size from cartesianPlanet as values and allocates every array
	/// at full capacity up front.
	/// </summary>
	public TileMesh ( TileMap tileMap, CartesianPlanet cartesianPlanet, PolarPlanet polarPlanet, int vtxLength, int faceLength ) {
		this.cartesianPlanet = cartesianPlanet;
		this.polarPlanet = polarPlanet;

		cols = cartesianPlanet.cols;
		rows = cartesianPlanet.rows;
		tileWidth = cartesianPlanet.tileWidth;
		tileHeight = cartesianPlanet.tileHeight;

		this.vtxLength = vtxLength;
		this.faceLength = faceLength;

		this.tileMap = tileMap;

		vtxCount = 0;
		faceCount = 0;

		vertices = new Vector3[vtxLength];
		triangles = new int[faceLength];
		uv = new Vector2[vtxLength]; 
		uv1 = new Vector2[vtxLength]; 
	}

	// ground tilemap - cartesian(static) coordinate for drawing assets
	public void addGroundTile ( int i, int j ) {
		// Corners are numbered 0 at (i,j), 1 at (i+1,j), 2 at (i+1,j+1) and 3 at (i,j+1); the
		// triangle and UV writes below rely on this order.
		Vector3 pos0 = createVtxByTileCoord( i, j  ) - horizontalEpsilon - verticalEpsilon;
		Vector3 pos1 = createVtxByTileCoord( i + 1, j  ) + horizontalEpsilon - verticalEpsilon;
		Vector3 pos2 = createVtxByTileCoord( i + 1, j + 1 ) + horizontalEpsilon + verticalEpsilon;
		Vector3 pos3 = createVtxByTileCoord( i, j + 1 ) - horizontalEpsilon + verticalEpsilon;

		pos0 += cartesianPlanet.groundCenter;
		pos1 += cartesianPlanet.groundCenter;
		pos2 += cartesianPlanet.groundCenter;
		pos3 += cartesianPlanet.groundCenter;

		vertices[vtxCount] = polarPlanet.polarToWorld( 
			cartesianPlanet.cartesianToPolar( pos0 ) );

		vertices[vtxCount + 1] = polarPlanet.polarToWorld(
			cartesianPlanet.cartesianToPolar( pos1 ) );

		vertices[vtxCount + 2] = polarPlanet.polarToWorld(
			cartesianPlanet.cartesianToPolar( pos2 ) );

		vertices[vtxCount + 3] = polarPlanet.polarToWorld(
			cartesianPlanet.cartesianToPolar( pos3 ) );

		// Triangles (3,1,0) and (3,2,1) split the quad along the 3–1 diagonal, and both run
		// clockwise in grid space, so they face the same way.
		triangles[faceCount] = vtxCount + 3;
		triangles[faceCount + 1] = vtxCount + 1;
		triangles[faceCount + 2] = vtxCount;

		triangles[faceCount + 3] = vtxCount + 3;
		triangles[faceCount + 4] = vtxCount + 2;
		triangles[faceCount + 5] = vtxCount + 1;

		// tileMap is indexed [column][row], and the tile's own v0–v3 supply its UVs in the same
		// corner order.
		Tile tile = tileMap.tileMap[i][j];
		uv[vtxCount] = tile.v0;
		uv[vtxCount + 1] = tile.v1;
		uv[vtxCount + 2] = tile.v2;
		uv[vtxCount + 3] = tile.v3;

		// uv1 is the grid position scaled by 4 across and 2 up; with cols 8 and rows 4, corner
		// (2,1) gives (1, 0.5).
		uv1[vtxCount] = getHalfUVCoordByIndex( i, j );
		uv1[vtxCount + 1] = getHalfUVCoordByIndex( i + 1, j );
		uv1[vtxCount + 2] = getHalfUVCoordByIndex( i + 1, j + 1 );
		uv1[vtxCount + 3] = getHalfUVCoordByIndex( i, j + 1 );

		faceCount += 6;
		vtxCount += 4;

	}
	
	
	// for sky tilemap - cartesian(static) coordinate for drawing assets
 	public void addSkyTile ( int i, int j ) {
		Vector3 pos0 = createVtxByTileCoord( i, j  ) - horizontalEpsilon - verticalEpsilon;
		Vector3 pos1 = createVtxByTileCoord( i + 1, j  ) + horizontalEpsilon - verticalEpsilon;
		Vector3 pos2 = createVtxByTileCoord( i + 1, j + 1 ) + horizontalEpsilon + verticalEpsilon;
		Vector3 pos3 = createVtxByTileCoord( i, j + 1 ) - horizontalEpsilon + verticalEpsilon;

		pos0 += cartesianPlanet.groundCenter;
		pos1 += cartesianPlanet.groundCenter;
		pos2 += cartesianPlanet.groundCenter;
		pos3 += cartesianPlanet.groundCenter;

		// Adding Vector3.forward places the sky one unit further along +z than the ground
		// vertices.
		vertices[vtxCount] = polarPlanet.polarToWorld( cartesianPlanet.cartesianToPolar( pos0 ) ) + Vector3.forward;
		vertices[vtxCount + 1] = polarPlanet.polarToWorld( cartesianPlanet.cartesianToPolar( pos1 ) ) + Vector3.forward;
		vertices[vtxCount + 2] = polarPlanet.polarToWorld( cartesianPlanet.cartesianToPolar( pos2 ) ) + Vector3.forward;
		vertices[vtxCount + 3] = polarPlanet.polarToWorld( cartesianPlanet.cartesianToPolar( pos3 ) ) + Vector3.forward;

		triangles[faceCount] = vtxCount + 3;
		triangles[faceCount + 1] = vtxCount + 1;
		triangles[faceCount + 2] = vtxCount;

		triangles[faceCount + 3] = vtxCount + 3;
		triangles[faceCount + 4] = vtxCount + 2;
		triangles[faceCount + 5] = vtxCount + 1;

		// Sky tiles write no uv, so those entries keep their default (0,0); uv1 here is the plain
		// 0–1 grid position.
		uv1[vtxCount] = getUVCoordByIndex( i, j );
		uv1[vtxCount + 1] = getUVCoordByIndex( i + 1, j );
		uv1[vtxCount + 2] = getUVCoordByIndex( i + 1, j + 1 );
		uv1[vtxCount + 3] = getUVCoordByIndex( i, j + 1 );

		faceCount += 6;
		vtxCount += 4;

	}
	
	// for core map - polar(static) coordinate for drawing assets
	public void addCoreTile( int i ) {
		// Builds one triangle from the column's row-0 edge to the planet centre; its third uv is
		// the midpoint of the tile's v0 and v1.
		Tile tile = tileMap.tileMap[i][0];
		uv[vtxCount] = tile.v0;
		uv[vtxCount + 1] = tile.v1;
		uv[vtxCount + 2] = (tile.v0 + tile.v1)*.5f;

		Vector3 pos0 = createVtxByTileCoord( i, 0 ) - horizontalEpsilon - verticalEpsilon;
		Vector3 pos1 = createVtxByTileCoord( i + 1, 0 ) + horizontalEpsilon - verticalEpsilon;

		pos0 += cartesianPlanet.groundCenter;
		pos1 += cartesianPlanet.groundCenter;
		// pos2 skips both conversions, so polarPlanet.center is used directly as the apex point.
		Vector3 pos2 = polarPlanet.center;
		
		vertices[vtxCount] = polarPlanet.polarToWorld( 
			cartesianPlanet.cartesianToPolar( pos0 ) );
		
		vertices[vtxCount + 1] = polarPlanet.polarToWorld(
			cartesianPlanet.cartesianToPolar( pos1 ) );
		
		vertices[vtxCount + 2] = pos2;

		triangles[faceCount] = vtxCount;
		triangles[faceCount + 1] = vtxCount + 1;
		triangles[faceCount + 2] = vtxCount + 2;

		uv1[vtxCount] = getUVCoordByIndex( i, 0 );
		uv1[vtxCount + 1] = getUVCoordByIndex( i + 1, 0 );
		// The apex uv1 sits at the column's centre one row below the grid, then half a unit lower.
		// With cols 8, rows 4 and i 2, u = (0.25+0.375)/2 = 0.3125 and v = -0.25 - 0.5 = -0.75.
		Vector2 temp = ( getUVCoordByIndex( i, -1 ) + getUVCoordByIndex( i + 1, -1 ) ) * 0.5f;
		temp.y -= 0.5f;
		uv1[vtxCount + 2] = temp;
		
		faceCount += 3;
		vtxCount += 3;
	}
	
	// for core sky tilemap - polar coordinate
	public void addCoreSkyTile ( int i ) {
		// j is floor(rows × skyMidPoint) clamped to 0..rows, so rows 10 and skyMidPoint 0.45 give
		// row 4.
		int j = Mathf.Min( Mathf.Max( 
			Mathf.FloorToInt( cartesianPlanet.rows * cartesianPlanet.skyMidPoint ), 0 ), cartesianPlanet.rows );

		Tile tile = tileMap.tileMap[i][0];
		// Only v varies: 0 at row 0, 0.5 at row j and 1 at the top row, for both columns, while u
		// stays 0.
		uv[vtxCount] = new Vector2( 0f, 0f );
		uv[vtxCount + 1] = new Vector2( 0f, 0.5f );
		uv[vtxCount + 2] = new Vector2( 0f, 1f );
		uv[vtxCount + 3] = new Vector2( 0f, 0f );
		uv[vtxCount + 4] = new Vector2( 0f, 0.5f );
		uv[vtxCount + 5] = new Vector2( 0f, 1f );

		// Vertices 0–2 run up column edge i at rows 0, j and rows; vertices 3–5 do the same at
		// edge i+1.
		Vector3 pos0 = createVtxByTileCoord( i, 0 ) - horizontalEpsilon - verticalEpsilon;
		Vector3 pos1 = createVtxByTileCoord( i, j ) - horizontalEpsilon - verticalEpsilon;
		Vector3 pos2 = createVtxByTileCoord( i, cartesianPlanet.rows ) - horizontalEpsilon - verticalEpsilon;
		Vector3 pos3 = createVtxByTileCoord( i + 1, 0 ) - horizontalEpsilon - verticalEpsilon;
		Vector3 pos4 = createVtxByTileCoord( i + 1, j ) - horizontalEpsilon - verticalEpsilon;
		Vector3 pos5 = createVtxByTileCoord( i + 1, cartesianPlanet.rows ) - horizontalEpsilon - verticalEpsilon;
		
		pos0 += cartesianPlanet.groundCenter;
		pos1 += cartesianPlanet.groundCenter;
		pos2 += cartesianPlanet.groundCenter;
		pos3 += cartesianPlanet.groundCenter;
		pos4 += cartesianPlanet.groundCenter;
		pos5 += cartesianPlanet.groundCenter;

		vertices[vtxCount] = polarPlanet.polarToWorld( 
			cartesianPlanet.cartesianToPolar( pos0 ) ) + Vector3.forward;

		vertices[vtxCount + 1] = polarPlanet.polarToWorld(
			cartesianPlanet.cartesianToPolar( pos1 ) ) + Vector3.forward;

		vertices[vtxCount + 2] = polarPlanet.polarToWorld(
			cartesianPlanet.cartesianToPolar( pos2 ) ) + Vector3.forward;

		vertices[vtxCount + 3] = polarPlanet.polarToWorld(
			cartesianPlanet.cartesianToPolar( pos3 ) ) + Vector3.forward;

		vertices[vtxCount + 4] = polarPlanet.polarToWorld(
			cartesianPlanet.cartesianToPolar( pos4 ) ) + Vector3.forward;

		vertices[vtxCount + 5] = polarPlanet.polarToWorld(
			cartesianPlanet.cartesianToPolar( pos5 ) ) + Vector3.forward;

		// The first pair of triangles fills the strip between row 0 and row j, and the second pair
		// fills the strip between row j and the top.
		triangles[faceCount] = vtxCount;
		triangles[faceCount + 1] = vtxCount + 1;
		triangles[faceCount + 2] = vtxCount + 4;

		triangles[faceCount + 3] = vtxCount;
		triangles[faceCount + 4] = vtxCount + 4;
		triangles[faceCount + 5] = vtxCount + 3;

		triangles[faceCount + 6] = vtxCount + 1;
		triangles[faceCount + 7] = vtxCount + 2;
		triangles[faceCount + 8] = vtxCount + 5;

		triangles[faceCount + 9] = vtxCount + 1;
		triangles[faceCount + 10] = vtxCount + 5;
		triangles[faceCount + 11] = vtxCount + 4;

		faceCount += 12;
		vtxCount += 6;
	}

	/// <summary>
	/// Clearing first stops the new vertex array from being checked against the old triangle
	/// indices, and vertices go in before triangles for the same reason. The whole arrays are
	/// passed, so unfilled slots become vertices at the origin and degenerate triangles on index 0.
	/// </summary>
	public void store ( Mesh mesh ) {
		mesh.Clear();
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		mesh.uv = uv;
		mesh.uv1 = uv1;
	}

	/// <summary>
	/// Returns grid corner (i,j) in flat space; tileWidth 2, tileHeight 1 and corner (3,4) give
	/// (6,4,0), and i = cols gives the right edge.
	/// </summary>
	private Vector3 createVtxByTileCoord ( int i, int j ) {
		return new Vector3 ( i * tileWidth, j * tileHeight, 0 );
	}

	/// <summary>
	/// Maps a corner into 0–1 across the grid; indices outside 0..cols or 0..rows, such as the -1
	/// row used by addCoreTile, give values outside that range.
	/// </summary>
	private Vector2 getUVCoordByIndex ( int i, int j ) {
		float u = ( float ) i / ( float )cols;
		float v = ( float ) j / ( float )rows;

		return new Vector2 ( u, v );
	}

	/// <summary>
	/// Works like getUVCoordByIndex, but the result spans 0–4 in u and 0–2 in v.
	/// </summary>
	private Vector2 getHalfUVCoordByIndex ( int i, int j ) {
		float u = ( float ) i / ( float )cols;
		float v = ( float ) j / ( float )rows;
		
		return new Vector2 ( u*4f, v*2f );
	}
}
