/*
 * Builds a horizontal row of dot objects under this transform and marks the current page by giving
 * its dot the active material and every other dot the passive one. Initialize must run first: it
 * creates the dots from a start x, stepping left by offset.
 */
using UnityEngine;

public class PageDots : MonoBehaviour {
	private int currentPage;
	private int maxPages;
	private GameObject[] pageDots;
	public Mesh dotMesh;
	public Material active;
	public Material passive;
	public float offset = 1.0f;
	
	public void Initialize(int _maxPages){
		maxPages=_maxPages;
		float x = 0f;
		// With offset 1 the row is centred: four pages start at 2 - 0.5 = 1.5 and end at -1.5, and
		// five pages start at 5/2 = 2 (integer division) and end at -2.
		if(maxPages % 2 == 0){
			x=(maxPages/2)-(offset/2);
		}else{
			x=(maxPages/2);
		}
		
		
		
		
		
		maxPages = _maxPages;
		
		pageDots = new GameObject[maxPages];
		for(int i=0; i<maxPages; i++){
			GameObject obj = new GameObject("Dot"+i);
			MeshRenderer rend = obj.AddComponent<MeshRenderer>();
			MeshFilter mFilter = obj.AddComponent<MeshFilter>();
			mFilter.mesh=dotMesh;
			rend.material=passive;
			obj.transform.parent=transform;
			obj.transform.localPosition=new Vector3(x,0,0);
			obj.transform.localRotation=Quaternion.identity;
			obj.transform.localScale = new Vector3(.6f,.6f,.6f);
			pageDots[i]=obj;
			x-=offset;
		}
		
		pageDots[0].renderer.material=active;
	}
	
	public void setPage(int page){
		currentPage=page;
		
		for(int i=0;i<maxPages;i++){
			if(i==page){
				pageDots[i].renderer.material=active;
			}else{
				pageDots[i].renderer.material=passive;
			}
		}
	}
}
