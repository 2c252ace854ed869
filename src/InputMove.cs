/*
 * Action trigger with no members beyond those of ActionTrigger.
 */
using UnityEngine;

public class InputMove : ActionTrigger
{	
}
