/*
 * Keeps the fruit counts. charFruits counts collections since the last addFruits call, and
 * shipFruits is the running delivered total. onRecollected adds one fruit and triggers the UI and
 * sound. addFruits adds a batch to shipFruits and clears charFruits. Once the world's required
 * amount is reached, it reports completion and plays a victory sound for totals of one to three.
 * link gathers the planet's fruits, sorts them by x and numbers them.
 */
using UnityEngine;

public class FruitController : GameElement
{
    public int charFruits = 0;
    public int shipFruits = 0;

    public CartesianFruit[] cartesianFruits;
	
    public void onRecollected()
    {
        charFruits++;
        PlanetGameController.Instance.ingameFruits.onCatchFruit();
        PlanetGameController.Instance.audioFXController.play("CatchFruit");
    }

    public void addFruits(int fruits)
    {
        shipFruits += fruits;
        charFruits = 0;

        if (shipFruits >= PlanetGameController.Instance.worldController.requiredFruits)
        {
            PlanetGameController.Instance.fruitsRecollected();
            // Totals above three play no victory sound.
            if (shipFruits == 1)
            {
                PlanetGameController.Instance.audioFXController.play("VictoryFruit1");
            }
            if (shipFruits == 2)
            {
                PlanetGameController.Instance.audioFXController.play("VictoryFruit2");
            }
            if (shipFruits == 3)
            {
                PlanetGameController.Instance.audioFXController.play("VictoryFruit3");
            }
                
        }
    }


    public override void reset()
    {
        charFruits = 0;
        shipFruits = 0;
    }

    public override void link()
    {
        cartesianFruits = PlanetGameController.Instance.worldController.cartesianPlanet.GetComponentsInChildren<CartesianFruit>();
        // Bubble sort by ascending x, so ids run left to right; e.g. fruits at x 5, -1 and 3 get
        // ids 2, 0 and 1.
        for (int pass = 1; pass < cartesianFruits.Length; pass++)
        {
            for (int i = 0; i < cartesianFruits.Length - pass; i++)
            {
                if (cartesianFruits[i].transform.position.x > cartesianFruits[i+1].transform.position.x)
                {
                    CartesianFruit aux = cartesianFruits[i];
                    cartesianFruits[i] = cartesianFruits[i + 1];
                    cartesianFruits[i + 1] = aux;
                }
            }
        }

        for (int i = 0; i < cartesianFruits.Length; i++)
        {
            cartesianFruits[i].setId(i);
        }
    }
}
