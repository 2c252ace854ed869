using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the observers subscribed to it and calls notify on each of them.
/// </summary>
public class Subject : MonoBehaviour
{
	private List<Observer> observers = new List<Observer>();

	public void subscribe(Observer o)
	{
		if(!observers.Contains(o)){
			observers.Add(o);
		}
	}

	public void notify()
	{
		for(int i = 0; i < observers.Count; i++){
			observers[i].notify();
		}
	}
}
