/*
 * Trigger that ends the game when the character enters it. It passes its id to onGameOver and
 * plays an enemy or a fall death sound according to killerType. link marks the element non-static
 * when isMobile reports that it moves.
 */
using UnityEngine;

public class CartesianKiller : CartesianElement
{

    public enum KillerType { ENEMY, FALLING };

    public int id;
    public KillerType killerType = CartesianKiller.KillerType.ENEMY;

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer != LayerMask.NameToLayer("Character")) return;

        PlanetGameController.Instance.onGameOver(id);

        if (killerType == CartesianKiller.KillerType.ENEMY)
        {
            PlanetGameController.Instance.audioFXController.play("Death_Enemy");
        }
        else if (killerType == CartesianKiller.KillerType.FALLING)
        {
            PlanetGameController.Instance.audioFXController.play("Death_Fall");
        }
    }

    public override void link()
    {
        if (isMobile())
        {
            isStatic = false;
        }
    }
}
