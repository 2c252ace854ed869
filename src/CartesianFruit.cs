/*
 * Collectible fruit in the cartesian world, paired with the PolarFruit that CreatorPolarFruit
 * stores in polarFruit. A trigger from the Character layer calls onRecollected. That method
 * notifies the fruit controller and the polar fruit, deactivates this object and logs an analytics
 * event through Flurry. reset reactivates the object. setId, called from FruitController.link,
 * assigns the id that is also sent in the log parameters.
 */
using UnityEngine;
using System.Collections.Generic;

public class CartesianFruit : CartesianElement
{
    const float GIZMO_RADIUS = 0.2f;

    public PolarFruit polarFruit;
    public int id;

    /// <summary>
    /// Counts collections across resets and is sent as a string with each event.
    /// </summary>
    private int numberOfRecolections = 0;
    /// <summary>
    /// Kept between calls so the id set by setId travels with every event.
    /// </summary>
    private Dictionary<string, string> logParameters = new Dictionary<string, string>();

    protected override PolarCreator getPolarCreator()
    {
        return new CreatorPolarFruit(this);
    }

    private void OnTriggerEnter(Collider other)
    {
        // Triggers from any other layer are ignored.
        if (other.gameObject.layer != LayerMask.NameToLayer("Character")) return;

        onRecollected();
    }

    public void onRecollected()
    {
        PlanetGameController.Instance.fruitController.onRecollected();
        polarFruit.onRecollected();
        gameObject.active = false;

        numberOfRecolections ++;
        logParameters["numberOfRecollections"] = numberOfRecolections.ToString();
        var levelName = PlanetGameController.Instance.getCurrentLevelName();
        // The event name ends in the current level name, so each level's collections are logged as
        // a separate event.
        FlurryBinding.logEventWithParameters("onFruitRecollected_" + levelName, logParameters, true);
    }

    public override void reset()
    {
        gameObject.active = true;
    }

    public void setId(int id)
    {
        this.id = id;
        logParameters["id"] = id.ToString();
    }


    private void OnDrawGizmos()
    {
        Vector3 center = transform.position;
        Vector3 horizontal = new Vector3(GIZMO_RADIUS, 0.0f, 0.0f);
        Vector3 vertical = new Vector3(0.0f, GIZMO_RADIUS, 0.0f);

        Vector3 left = center - horizontal;
        Vector3 right = center + horizontal;
        Vector3 down = center - vertical;
        Vector3 up = center + vertical;

        Gizmos.color = elemColor;
        GizmoDrawer.drawCircle(center, GIZMO_RADIUS, 32);
        GizmoDrawer.drawCircle(left, 0.1f, 32);
        GizmoDrawer.drawCircle(right, 0.1f, 32);
        GizmoDrawer.drawCircle(down, 0.1f, 32);
        GizmoDrawer.drawCircle(up, 0.1f, 32);

        Gizmos.DrawLine(left, right);
        Gizmos.DrawLine(down, up);
    }
}
