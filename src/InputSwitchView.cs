using UnityEngine;

/// <summary>
/// On/off switch display: initialize (run at Start) shows the current setting; setOn and setOff
/// show the on or off material.
/// </summary>
public abstract class InputSwitchView : MonoBehaviour
{
	public Material onMaterial;
	public Material offMaterial;

	void Start()
	{
		initialize();
	}

	public abstract void initialize();

	public void setOn()
	{
		renderer.material = onMaterial;
	}

	public void setOff()
	{
		renderer.material = offMaterial;
	}
}
