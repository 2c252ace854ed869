/*
 * Launches the character when it enters the spring's trigger from above. OnTriggerEnter keeps the
 * character, records the time and has the polar counterpart play its touch effect. Update then
 * calls onSpring with springForce once level time reaches the recorded time. It clears the flag so
 * that the next touch can fire. reset and the editor gizmo size both boxes from their fixed
 * widths.
 */
using UnityEngine;

public class CartesianSpring : CartesianElement
{

    public bool isSpringPrepared = false;

    //VALUES
    public const float springForce = 3f;
    public const float springDelay = 0f; 

    public const float springWidth = 4.2f;
    public const float springColliderWidth = 4.1159997f; 

    public float springTime;
    public CartesianElementChar cc;


    public BoxCollider triggerBox, colliderBox; 

    protected override PolarCreator getPolarCreator()
    {

        return new CreatorPolarSpring(this);

    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer != LayerMask.NameToLayer("Character"))
        {
            return;
        }

        cc = other.GetComponentInChildren<CartesianElementChar>();

        // While a launch is pending, further entries are ignored.
        if (cc != null && !isSpringPrepared)
        {
            //also, check that spring plays only when on the top 
            if (cc.lowerGizmoColliderCenter.y > transform.position.y)
            {	// check the top ---- 
                prepareSpringJump();

                PolarSpring polar = polarElement as PolarSpring;
                polar.onSpringTouch();
            }
        }
    }

    private void prepareSpringJump()
    {
        isSpringPrepared = true;
        // Update fires once level time reaches this stored touch time.
        springTime = Time.timeSinceLevelLoad;
    }

    void Update()
    {
        if ((isSpringPrepared) && (Time.timeSinceLevelLoad >= springTime))
        {
            // Uses the character saved by the trigger; clearing the flag afterwards gives one
            // launch per touch.
            cc.onSpring(springForce);
            isSpringPrepared = false;
        }
    }

    public override void reset()
    {
        isSpringPrepared = false;
        scaleBoxByHeight(triggerBox, springWidth);
        scaleBoxByHeight(colliderBox, springColliderWidth); 
        
    }

    void OnDrawGizmos()
    {

        // Boxes are resized here only in the editor or with no controller, and only once a planet
        // is set.
        if ((PlanetGameController.Instance == null || !isPlaying) && (cartesianPlanet != null))
        {

            scaleBoxByHeight(triggerBox, springWidth);
            scaleBoxByHeight(colliderBox, springColliderWidth);
        }

        Gizmos.color = new Color(1, 1, 0, 0.3f);
        Gizmos.DrawCube(transform.position, triggerBox.size);
    }
    

}
