/*
 * At Start, moves the RocketAnimation clip to a random time within its length, so each instance
 * starts at its own point.
 */
using System;
using UnityEngine;

/// <summary>
/// Animation random offset.
/// </summary>
public class AnimationRandomOffset : MonoBehaviour
{
	private void Start()
	{
		
		animation["RocketAnimation"].time = UnityEngine.Random.Range(0, animation["RocketAnimation"].length); 
	}
	
	private void Update()
	{
		
	}
}
