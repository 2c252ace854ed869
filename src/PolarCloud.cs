/*
 * Polar-world cloud that moves to its world position and orientates as a billboard on each update
 * unless it is static. link keeps the child PolarCloudTail trail only when the cloud is attached
 * to a platform that is itself attached, and destroys it otherwise. reset hides the trail and
 * repositions the cloud, and update shows the trail again once trailResetTime has run out.
 */
using UnityEngine;

public class PolarCloud : PolarElement
{
    const float trailResetTime = 1.0f;

    PolarCloudTail [] polarCloudTails = new PolarCloudTail[]{};
    bool isTrailDisabled = false;
    float currentTime;

	public override void update ()
    {
        // The trail timer runs even for static clouds, since the static check comes after it.
        if (isTrailDisabled)
        {
            currentTime -= Time.deltaTime;
            if (currentTime < 0.0f)
            {
                foreach (var p in polarCloudTails)
                {
                    p.gameObject.SetActiveRecursively(true);
                }
                isTrailDisabled = false;
            }
        }

        if (isStatic) return;

	    moveToWorldPosition();
	    orientateAsBillboard();
	}

    public override void link()
    {
        var attacheableCartesianElement = cartesianElement as CartesianPlatformAttacheable;
        polarCloudTails = GetComponentsInChildren<PolarCloudTail>();

        if (!attacheableCartesianElement.isAttachedToPlatform || !attacheableCartesianElement.cartesianPlatform.isAttached)
        {
            foreach (var p in polarCloudTails)
            {
                Destroy(p.gameObject);
            }
            // Emptying the array keeps reset and update from touching the destroyed tails.
            polarCloudTails = new PolarCloudTail[0];
        }
    }

    public override void reset()
    {
        foreach (var p in polarCloudTails)
        {
            p.gameObject.SetActiveRecursively(false);
        }

        isTrailDisabled = true;
        currentTime = trailResetTime;

        moveToWorldPosition();
        orientateAsBillboard();
    }

}
