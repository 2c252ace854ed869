/*
 * Singleton registry of particle systems that are looked up by GameObject name.
 */
using UnityEngine;
using System.Collections.Generic;

public class FXController : MonoBehaviour 
{
	static FXController singleton;
	
	public static FXController Instance
	{
		get{return singleton;}
		set{singleton=value;}
	}
	
	void Awake ()
	{
		singleton = this;
	}

	public List<ParticleSystem> fxs;

	public ParticleSystem getFXByName(string name)
	{
		// Returns the first match in list order; an unknown name logs an error and returns null.
		foreach(ParticleSystem fX in fxs)
		{
			if(name == fX.name)
				return fX;
		}
		Debug.LogError("FX not in list");
		return null;
	}
}
