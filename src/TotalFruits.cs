/*
 * Shows the reached fruit count out of numLevels*3, e.g. "n/30" for 10 levels.
 */
using UnityEngine;

public class TotalFruits : MonoBehaviour
{
	public int numLevels;
	
	public TextMesh textMesh;
	
	// Use this for initialization
	void Start ()
	{
		textMesh.text =  GameDataModel.getNumberOfReachedFruits().ToString() + "/" + numLevels * 3;
	}
}
