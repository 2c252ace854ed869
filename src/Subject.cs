using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the observers subscribed to it.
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
}
