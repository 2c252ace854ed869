/*
 * Killer element whose polar counterpart is built by CreatorPolarThorns.
 */
using UnityEngine;

public class CartesianThorns : CartesianKiller
{
    protected override PolarCreator getPolarCreator()
    {

        return new CreatorPolarThorns(this);

    }
}
