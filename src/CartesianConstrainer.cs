/*
 * Holds the planet's two camera limiters. setup must run before the limiters move: it finds the
 * CartesianPlanet on the parent, links it to both limiters and registers itself as the planet's
 * constrainer. The set methods then forward positions to the limiters.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CartesianConstrainer : CartesianElement {
	
	public CartesianCameraLimiter minCartesianCameraLimiter;
	
	public CartesianCameraLimiter maxCartesianCameraLimiter;
	
	public void setup(){
		CartesianPlanet _cartesianPlanet = transform.parent.gameObject.GetComponent<CartesianPlanet>();
		
		if(_cartesianPlanet){
			cartesianPlanet = _cartesianPlanet;
			minCartesianCameraLimiter.cartesianPlanet = _cartesianPlanet;
			maxCartesianCameraLimiter.cartesianPlanet = _cartesianPlanet;
			_cartesianPlanet.cartesianConstrainer = this;
		}else{
			Debug.Log ("Error: does not exists cartesianPlanet");
		}
	}
	
	
	public void setMinLimiterPosition(Vector3 p){
		minCartesianCameraLimiter.setPosition(p);
	}
	
	public void setMaxLimiterPosition(Vector3 p){
		maxCartesianCameraLimiter.setPosition(p);
	}
	
}
