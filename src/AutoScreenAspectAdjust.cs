/*
 * Rescales the attached object once at start by how far the screen's aspect differs from the
 * aspect it was authored for. getScreenAspect picks the table entry nearest to width over height,
 * and Start multiplies localScale by that entry divided by the sourceAspect entry.
 */
using UnityEngine;

/// <summary>
/// AutoScreenAspectAdjust. Adjusts GameObject scaling according to screen aspect
/// </summary>
public class AutoScreenAspectAdjust : MonoBehaviour
{
    public enum Aspect
    {
        ASPECT_3_2 = 0,
        ASPECT_2_3,
        ASPECT_4_3,
        ASPECT_3_4,
        ASPECT_16_10,
        ASPECT_10_16,
        ASPECT_16_9,
        ASPECT_9_16,
        COUNT
    };

    public Aspect sourceAspect;
    /// <summary>
    /// Entries follow the enum order, and COUNT has no entry.
    /// </summary>
    private float[] aspectValues = { 1.50f, 0.67f, 1.34f, 0.75f, 1.6f, 0.62f, 1.78f, 0.56f };

    void Start () 
	{
        Aspect currAspect = getScreenAspect();
        // For example, source ASPECT_4_3 (1.34) on a 1920x1080 screen picks 1.78, so the scale
        // grows by about 1.33.
        float ratio = aspectValues[(int)currAspect] / aspectValues[(int)sourceAspect];
        transform.localScale = transform.localScale * ratio;
	}

    /// <summary>
    /// Find closest screen aspect value
    /// </summary>
    Aspect getScreenAspect()
    {
		float screenAspect = (float)Screen.width / (float)Screen.height;
        float minValue = float.MaxValue;
        int closestIndex = 0;

        for(int i = 0; i < (int)Aspect.COUNT; i++)
        {
            float val = Mathf.Abs(screenAspect - aspectValues[i]);
            // The strict comparison keeps the earlier entry on ties.
            if(val < minValue) 
            {
                minValue = val;
                closestIndex = i;
            }
        }

        return (Aspect)closestIndex;
    }
}
