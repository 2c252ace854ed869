/*
 * Action that logs the configured event name through FlurryBinding each time it is performed.
 */
using UnityEngine;

public class ActionFlurryLog : Action 
{
	public string eventName="<eventName>";
	public override void perform()
	{
		FlurryBinding.logEvent(eventName, true);
	}
}
