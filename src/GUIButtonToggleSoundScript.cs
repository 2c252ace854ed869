/*
 * Chooses the texture's material once at start from the audio-effects setting: material1 when on,
 * material2 when off.
 */
using UnityEngine;

public class GUIButtonToggleSoundScript : MonoBehaviour
{

	public UITexture go;
	
	public Material material1;
	public Material material2;
	
	// Use this for initialization
	void Start ()
	{

		if(!GameDataModel.isAudioFXOn)
		{
			Debug.Log("OFF");
			go.material = material2;
		}
		else
		{
			Debug.Log("ON");
			go.material = material1;
		}
	}
}
