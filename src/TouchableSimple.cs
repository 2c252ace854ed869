/*
 * Touchable with no members of its own; all of its behaviour comes from Touchable.
 */
using UnityEngine;

public class TouchableSimple : Touchable {

	
}
