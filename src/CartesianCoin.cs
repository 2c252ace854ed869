/*
 * Coin that destroys its own game object on any trigger entry.
 */
using UnityEngine;

public class CartesianCoin : CartesianElement
{

    private void OnTriggerEnter()
    {
        Destroy(gameObject);
    }
}
