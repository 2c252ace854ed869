/*
 * Collider-backed element that carries tile data (type, grid position and a set of colours) and
 * outlines its BoxCollider as an editor gizmo. getCorners turns the box's local center and size
 * into four world-space corners, using lossyScale for size and the transform's right and up axes
 * for orientation. OnDrawGizmos draws the box's four edges plus one diagonal.
 */
using UnityEngine;

public class CartesianElementCollider : CartesianElement
{
		public TileController.TileType tileType;
		public Vector2 tilePos;
    	public Color sky = Color.cyan;
   		public Color ground = Color.red;
   		public Color grass = Color.green;
   		public Color rock = Color.grey;
   		public Color sand = new Color(200/255f,  100/255f,  0);
		public Color cloud = Color.white;    

		// Use this for initialization
		void Awake ()
		{
		}
    
		public Vector3[] getCorners ()
		{
				// The cast needs the attached collider to be a BoxCollider, or it throws an
				// InvalidCastException.
				BoxCollider boxCollider = (BoxCollider)this.collider;
        
				Vector3 realCenter = this.transform.TransformPoint(boxCollider.center);
				Vector3 scale = this.transform.lossyScale;
        
				// Index 0 is offset along +right and index 1 along -right, both at the top; 2 and
				// 3 are the same points moved down a full height. Example: size (2,1), unit scale,
				// untransformed: (1,0.5), (-1,0.5), (1,-0.5), (-1,-0.5).
				Vector3 cUL = realCenter + transform.right * boxCollider.size.x * scale.x * 0.5f + transform.up * boxCollider.size.y * scale.y * 0.5f;
				Vector3 cUR = realCenter - transform.right * boxCollider.size.x * scale.x * 0.5f + transform.up * boxCollider.size.y * scale.y * 0.5f;
        
				Vector3 cDL = cUL - transform.up * boxCollider.size.y * scale.y;
				Vector3 cDR = cUR - transform.up * boxCollider.size.y * scale.y;
        
				Vector3[] corners = new Vector3[4];
				corners [0] = cUL;
				corners [1] = cUR;
				corners [2] = cDL;
				corners [3] = cDR;
        
				return corners;
		}
    
    
		void OnDrawGizmos ()
		{
				Vector3[] corners = getCorners ();	
				// Alpha is written into the elemColor field itself, so the field keeps 0.2 after
				// each draw.
				elemColor.a = 0.4f;
				Gizmos.color = elemColor;
				Gizmos.DrawLine (corners [0], corners [1]);
				Gizmos.DrawLine (corners [2], corners [3]);
				Gizmos.DrawLine (corners [0], corners [2]);
				Gizmos.DrawLine (corners [1], corners [3]);
				
				elemColor.a = 0.2f;
				Gizmos.color = elemColor;
				// Draws the diagonal from corner 0 to corner 3.
				Gizmos.DrawLine (corners [0], corners [3]);
		}
}
