/*
 * Watches which source object sits in a beatbox slot. When it changes, the matching instrument
 * object is activated, the previous one is deactivated and the touch-zone texture is swapped.
 * Sources are matched by GameObject name. The first two sources have their own textures, while the
 * third and fourth share text4Area.
 */
using UnityEngine;

public class TouchZoneConfig : MonoBehaviour {


    public BeatboxSlot beatBoxSlot;
    public Material touchZoneMaterial;

    public Texture2D text1Area;
    public Texture2D text2Area;
    public Texture2D text4Area;

    public GameObject instrument01;
    public GameObject instrument02;
    public GameObject instrument03;
    public GameObject instrument04;

    public GameObject activeInstrument;
    // Use this for initialization
    void Start()
    {
        // Start always shows the first texture, whichever instrument begins active.
        touchZoneMaterial.mainTexture = text1Area;
    }

    // Update is called once per frame
    void Update () {
        // An empty slot keeps the current instrument active.
        if(beatBoxSlot.source != null)
        {
            // Comparing with activeInstrument makes each switch happen once rather than on every
            // frame.
            if (instrument01 != activeInstrument && beatBoxSlot.source.name == "01_BeatboxSource")
            {
                touchZoneMaterial.mainTexture = text1Area;
                changeInstrument(instrument01);
            }
            if(instrument02!=activeInstrument && beatBoxSlot.source.name == "02_BeatboxSource")
            {
                touchZoneMaterial.mainTexture = text2Area;
                changeInstrument(instrument02);
            }
            if (instrument03 != activeInstrument && beatBoxSlot.source.name == "03_BeatboxSource")
            {
                touchZoneMaterial.mainTexture = text4Area;
                changeInstrument(instrument03);
            }
            if (instrument04 != activeInstrument && beatBoxSlot.source.name == "04_BeatboxSource")
            {
                touchZoneMaterial.mainTexture = text4Area;
                changeInstrument(instrument04);
            }
        }
	}

    private void changeInstrument(GameObject newInstrument)
    {
        // activeInstrument must already be assigned, because it is deactivated before it is
        // replaced.
        activeInstrument.SetActiveRecursively(false);
        activeInstrument = newInstrument;

        activeInstrument.SetActiveRecursively(true);

    }

}
