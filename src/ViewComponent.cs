using UnityEngine;

/// <summary>
/// Part of a View; the View shows one at a time.
/// </summary>
public class ViewComponent : MonoBehaviour
{
	public void show()
	{
		gameObject.SetActiveRecursively(true);
	}

	public void hide()
	{
		gameObject.SetActiveRecursively(false);
	}
}
