/*
 * Inspector data for one level button: its id, the materials LevelController picks by lock and
 * fruit state, its fruit slots and its label.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
    public int levelId;
    public bool isEnabled;
    public bool hasFruit1;
    public bool hasFruit2;
    public bool hasFruit3;
    public Material noFruit;
    public Material fruit;
    public Material background;
    public Material locked;
    public GameObject[] fruits;
    public TextMesh label;
}
