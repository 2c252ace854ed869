/*
 * Each update turns the object about z by spinSpeed degrees and sets x and y rotation to zero.
 */
using UnityEngine;

public class CartesianSpinner : CartesianElement {
    public float spinSpeed = 0.3f; 

    public override void update()
    {
        float baseZAngle = transform.eulerAngles.z; 
        float angleZ = baseZAngle + spinSpeed; 
        transform.eulerAngles = new Vector3(0, 0, angleZ); 
    }
}
