using UnityEngine;

public class ComputePolarPositionsEditor : MonoBehaviour 
{
	public GameObject root;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	public void Update () 
	{
		// Every frame, each PolarElement under root snaps to its worldPosition. A null root does
		// nothing.
		if(root!=null)
		{
			PolarElement[] comps = root.GetComponentsInChildren<PolarElement>();
			for(int i=0;i<comps.Length;i++)
			{
				comps[i].transform.position = comps[i].worldPosition;
			}
		}
	}
}
