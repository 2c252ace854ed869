/*
 * Base for objects that receive notify calls from a subject; View subscribes itself to a Subject
 * this way.
 */
using UnityEngine;

public abstract class Observer : MonoBehaviour {

    public  abstract void notify ();
}
