/*
 * Side trigger copy of a moving platform; cmp points back to it.
 */
using UnityEngine;

public class CartesianMovingPlatformMirror : CartesianElement {

    public CartesianMovingPlatform cmp; 
    
    public override void reset()
    {
        
    }

    
}
