/*
 * An action that, when performed, asks its linked pointer to move either the minimum or the
 * maximum camera limiter to the pointer's position, chosen by type. In the editor it draws a faint
 * yellow line to that pointer.
 */
using System;
using UnityEngine;
public class ActionSetCartesianLimiter : Action {
	
	public CartesianCameraLimiter.Type type;
	public CartesianCameraLimiterPointer cartesianCameraLimiterPointer;
	
	public ActionSetCartesianLimiter ()
	{
	}
	
	public override void perform()
	{
		switch (type) {
		case CartesianCameraLimiter.Type.MIN :
			cartesianCameraLimiterPointer.setMinLimiterPosition();
			break;
		case CartesianCameraLimiter.Type.MAX :
			cartesianCameraLimiterPointer.setMaxLimiterPosition();
			break;
		}
	}
	
	
	void OnDrawGizmos(){
		Color _color = Color.yellow;
		_color.a = 0.2f;
		Gizmos.color = _color;
		Gizmos.DrawLine(this.transform.position, cartesianCameraLimiterPointer.transform.position);
	}
}
