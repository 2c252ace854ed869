/*
 * Spring billboard: link caches the child animated sprite, which onSpringTouch starts along with
 * the Spring sound, so link must run first; reset re-places and re-orients it.
 */
using UnityEngine;

public class PolarSpring : PolarElementBillboard
{

    private AnimatedSprite animatedSprite; 

    public override void link()
    {
        animatedSprite = gameObject.GetComponentInChildren<AnimatedSprite>(); 
    }

	public override void reset(){
		moveToWorldPosition();
		orientateAsBillboard();
	}

    public void onSpringTouch(){
        animatedSprite.OnFXStart();
        PlanetGameController.Instance.audioFXController.play("Spring");
    }
}
