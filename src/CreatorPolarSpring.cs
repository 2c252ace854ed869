/*
 * Creates a spring's polar counterpart with newInstance called without a name and returns its
 * PolarElement.
 */
using UnityEngine;

public class CreatorPolarSpring : PolarCreator {

    public CreatorPolarSpring(CartesianElement cartesianElement):base(cartesianElement){}
    
        protected override PolarElement create()
    {

        return newInstance().GetComponent<PolarElement>();
    } 


}
