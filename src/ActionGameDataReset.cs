/*
 * An action whose perform clears only the stored level progress in GameDataModel.
 */
using System;

public class ActionGameDataReset : Action
{
	
	public ActionGameDataReset()
	{
	}
	
	public override void perform(){
		GameDataModel.resetOnlyLevels();
	}
}
