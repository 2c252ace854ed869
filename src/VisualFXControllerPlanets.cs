using UnityEngine;

/// <summary>
/// Plays the planet game's particle effects, found by object name in the FXController list, at a
/// given position and rotation.
/// </summary>
public class VisualFXControllerPlanets : FXController
{
	public void playJump(Vector3 position, Quaternion rotation)
	{
		play("Jump", position, rotation);
	}

	public void playDoubleJump(Vector3 position, Quaternion rotation)
	{
		play("DoubleJump", position, rotation);
	}

	public void playFall(Vector3 position, Quaternion rotation)
	{
		play("Fall", position, rotation);
	}

	public void playCatchFruit(Vector3 position, Quaternion rotation)
	{
		play("CatchFruit", position, rotation);
	}

	public void playFruitsToShip(Vector3 position, Quaternion rotation)
	{
		play("FruitsToShip", position, rotation);
	}

	private void play(string fxName, Vector3 position, Quaternion rotation)
	{
		ParticleSystem ps = getFXByName(fxName);
		if(ps == null){
			return;
		}
		ps.transform.position = position;
		ps.transform.rotation = rotation;
		ps.Play();
	}
}
