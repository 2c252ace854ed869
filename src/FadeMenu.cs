using UnityEngine;

/// <summary>
/// Fade flash in front of a menu.
/// </summary>
public class FadeMenu : FadeFlash
{
}
