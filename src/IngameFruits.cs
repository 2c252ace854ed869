/*
 * Shows the fruit counter as a row of icons. Each slot gets the fruit texture while the
 * character's and ship's fruit counts together reach it, and the background texture otherwise. The
 * whole row hides and shows with the rest of the in-game GUI.
 */
using UnityEngine;

public class IngameFruits : GameElement
{

	public GameObject[] fruits;
	public Texture fruitTexture;
	public Texture fruitBackgroundTexture;

    public void onCatchFruit()
	{
		// Expects the counters to already include the fruit just caught, so a total of 1 fills
		// slot 0.
		int c = PlanetGameController.Instance.fruitController.charFruits + PlanetGameController.Instance.fruitController.shipFruits;
		fruits[c-1].renderer.material.mainTexture = fruitTexture;
	}

    public void onHide()
	{
		for(int i=0; i<fruits.Length; i++)
		{
			fruits[i].active = false;
		}
	}

	public void onShow()
	{
		int c = PlanetGameController.Instance.fruitController.charFruits + PlanetGameController.Instance.fruitController.shipFruits;;
		for(int i=0; i<fruits.Length; i++)
		{
			fruits[i].active = true;
			if(i<c)
			{
				fruits[i].renderer.material.mainTexture = fruitTexture;
			}
			else
			{
				fruits[i].renderer.material.mainTexture = fruitBackgroundTexture;
			}
		}	
	}

    public override void reset() {
        for (int i = 0; i < fruits.Length; i++) {
            fruits[i].renderer.material.mainTexture = fruitBackgroundTexture;
        }
    }
}
