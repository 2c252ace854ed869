/*
 * Touchable whose pre-action step only plays its attached audio, if it has any.
 */
using UnityEngine;

public class GUIButtonSimple : Touchable 
{
		public override void initializeDoingPreActionState ()
		{

			if(audio)
			{
				audio.Play();
			}
		}

}
