/*
 * Logs the configured event through FlurryBinding once, when this component starts.
 */
using UnityEngine;

public class AutoFlurryLog : MonoBehaviour 
{
	public string eventName="<eventName>";

	void Start () 
	{
		FlurryBinding.logEvent(eventName, true);
	}
	


}
