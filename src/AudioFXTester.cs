/*
 * Each release of key k plays audioKey through the controller, with the set pitch and no delay.
 */
using UnityEngine;

/// <summary>
/// Audio FX tester.
/// </summary>
public class AudioFXTester : MonoBehaviour
{
	public KeyCode k;
	public AudioFXController audioFXController;
	public string audioKey = "<key>";
	public float pitch = 1.0f;
	
	private void Update()
	{
		if(Input.GetKeyUp(k))
		{
			audioFXController.play(audioKey, 0, pitch);
		}
	}
}
