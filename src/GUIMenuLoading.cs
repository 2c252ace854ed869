/*
 * Menu that adds nothing to the base show and hide.
 */
using UnityEngine;

public class GUIMenuLoading : GUIMenu 
{

}
