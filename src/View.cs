/*
 * Abstract observer that, in Awake, subscribes to its target Subject and hides every ViewComponent
 * found in its children. showComponent hides the component shown before, if there is one, then
 * shows the requested one.
 */
using UnityEngine;

public abstract class View : Observer
{
    public Subject target;


    private ViewComponent currentViewComponent;
    private ViewComponent[] components;

	// Use this for initialization
	void Awake () {
	    // target must be assigned before Awake runs.
	    target.subscribe (this);
	    components = GetComponentsInChildren<ViewComponent> ();
		
		for (int i = 0; i < components.Length; i++) {
			components [i].hide ();
		}
	}

	public void showComponent (ViewComponent c) {
		if (currentViewComponent) {
			currentViewComponent.hide ();
		}		
		currentViewComponent = c;
		currentViewComponent.show ();
	}
}
