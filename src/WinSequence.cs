/*
 * Plays the win sequence after start. Fruits fly one by one from the character to the ship, then
 * the character glides to the ship and is hidden. The ship then flies away from the planet with
 * particles until takeOffTime ends, and onWin is called. Update dispatches on state, and each
 * setter fixes the timer its behaviour reads, either elapsed seconds or an absolute deadline
 * compared with timeSinceLevelLoad.
 */
using UnityEngine;

public class WinSequence : MonoBehaviour
{
	public enum State{ IDLE, DELIVER_FRUIT, GET_TO_SHIP, TAKE_OFF };
	public State state;
	public float deliverFruitTime;
	public float getToShipTime;
	public float takeOffTime;
	public float currentTime;
	public GameObject fruit;
	public ParticleSystem takeOff;
	/// <summary>
	/// -1 means no fruit has been counted yet, so the first pass plays no delivery sound.
	/// </summary>
	int fruitsDelivered = -1;
	bool isFruitDelivered = true;
	int totalFruits;
	Vector3 shipPos;
	Vector3 charPos;
	PolarShip polarShip;
	public float takeOffVelocity;
	Vector3 takeOffDir;

	void Update ()
	{
		switch(state)
		{
		case State.IDLE:
			idleBehaviour();
			break;
		case State.DELIVER_FRUIT:
			deliverFruitBehaviour();
			break;
		case State.GET_TO_SHIP:
			getToShipBehaviour();
			break;
		case State.TAKE_OFF:
			takeOffBehaviour();
			break;
		}
	}
	
	public void start ()
	{
		setDeliverFruit();
		polarShip = PlanetGameController.Instance.worldController.polarPlanet.GetComponentInChildren<PolarShip>();
		shipPos = polarShip.transform.position;
		charPos = PlanetGameController.Instance.polarChar.transform.position;
	}
	
	void setIdle ()
	{
		state = State.IDLE;
		PlanetGameController.Instance.onWin();
		takeOff.transform.parent = transform;
		takeOff.Stop();
	}
	
	void setDeliverFruit ()
	{
		state = State.DELIVER_FRUIT;
		currentTime = Time.timeSinceLevelLoad + deliverFruitTime;
		// Delivers the character's fruits and the ship's fruits together; if there are none, the
		// first frame goes straight to GET_TO_SHIP.
		totalFruits = PlanetGameController.Instance.fruitController.charFruits + PlanetGameController.Instance.fruitController.shipFruits;
		isFruitDelivered = true;
		fruitsDelivered = -1;
	}
	
	void setGetToShip ()
	{
		state = State.GET_TO_SHIP;
		currentTime = 0;
	}
	
	void setTakeOff ()
	{
		PlanetGameController.Instance.audioFXController.play("TakeOff");
		takeOff.Play();
		takeOff.gameObject.transform.parent = polarShip.transform;
		takeOff.gameObject.transform.localPosition = Vector3.zero;
		// Points from the planet's center through the ship, so the ship moves straight outward.
		takeOffDir = (polarShip.transform.position - PlanetGameController.Instance.worldController.polarPlanet.transform.position).normalized;
		state = State.TAKE_OFF;
		currentTime = Time.timeSinceLevelLoad+takeOffTime;
	}
	
	void idleBehaviour () 
	{
	}
	
	void deliverFruitBehaviour ()
	{
		currentTime+=Time.deltaTime;
		if(isFruitDelivered)
		{
			if(fruitsDelivered > -1 )
			{
				PlanetGameController.Instance.audioFXController.play("DeliverFruit");
			}
			fruitsDelivered++;
			isFruitDelivered = false;
			if(fruitsDelivered < totalFruits)
			{
				newDeliver();
			}
			else
			{
				setGetToShip();
            }
		}
		else
		{
			float percent = currentTime/deliverFruitTime;
            // charPos and shipPos are fixed at start; the fruit sits one unit further toward
            // negative z.
            fruit.transform.position = (1-percent)*charPos + percent*shipPos+ new Vector3(0,0,-1);
			if(percent>=1)
			{
				fruit.active = false;
				isFruitDelivered = true;
			}
			
			// Folds progress into a triangle that peaks mid-flight, so 0.25 and 0.75 both give
			// 0.5, and the eased scale grows and then shrinks.
			if(percent<0.5f)
			{
				percent*=2;
			}
			else
			{
				percent*=2;
				percent = 2-percent;
			}
			
			float scaleFactor = Equations.ChangeFloat(percent,0,1,1, Ease.EaseInQuad);
			fruit.transform.localScale = new Vector3(scaleFactor,scaleFactor,scaleFactor);
		}
	}
	
	void getToShipBehaviour ()
	{
		currentTime+=Time.deltaTime;
		float percent = currentTime/getToShipTime;
        PlanetGameController.Instance.polarChar.transform.position = (1-percent)*charPos + percent*shipPos;
		if(percent>=1)
		{
			PlanetGameController.Instance.polarChar.gameObject.SetActiveRecursively(false);
			setTakeOff();
		}
	}
	
	void takeOffBehaviour ()
	{
		// The ship still moves on the frame the deadline passes; after that, the IDLE state stops
		// it.
		if(currentTime<Time.timeSinceLevelLoad)
		{
			setIdle();
		}
		polarShip.transform.position += takeOffDir*takeOffVelocity*Time.deltaTime;
	}

	void deliverFruit ()
	{
	}
	
	void newDeliver () 
	{
		currentTime = 0;
        // Each fruit starts at the character's current position with zero scale, and currentTime
        // restarts for its flight.
        fruit.transform.position =PlanetGameController.Instance.polarChar.transform.position;
		fruit.active = true;
		fruit.transform.localScale = Vector3.zero;
	}
}
