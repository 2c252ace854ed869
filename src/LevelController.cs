/*
 * Builds the level-select screen and pages it horizontally, with pages 30 units apart and page p
 * at x = -30p. Awake styles each child Level from saved data, sizes the page dots, adds an extra
 * page and jumps to the page holding the current level. When a drag ends, setSwipe moves to the
 * neighbouring page if the strip was dragged more than swipeSpeed past the current page. It then
 * starts a tween that Update plays out.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{
    public const int levelsPerPage = 10;

    public PageDots pageDots;
    public GameObject adPage;
    /// <summary>
    /// Static, so it survives scene reloads. While setLastLevel is true it is raised to the highest
    /// unlocked level id, which picks the starting page.
    /// </summary>
    public static int currentLevelIdx = 0;
    public GameObject loadingPlane;
    public GameObject title;
    public GameObject totalFruits;
    public GameObject levelPrefab;

    public int page;
    public Vector3 initPos;
    public float deltaMov;
    public bool isMovementActive;
    public float transistionTime = 0.5f;
    public float currentTime;
    public float swipeOffset = 10f;
    public float swipeSpeed = 3f;
    private int maxPage;

    public Ease ease;

    public static bool setLastLevel = true;

    private void Awake()
    {
        Level[] levels = GetComponentsInChildren<Level>();
        totalFruits.GetComponent<TotalFruits>().numLevels = levels.Length;
        // Integer division: 25 levels give maxPage 2, which is also the highest page setSwipe
        // allows.
        maxPage = levels.Length / levelsPerPage;
        foreach (Level level in levels)
        {
            level.GetComponentInChildren<ActionLoadCartesianLevel>().levelController = this;
            GameDataLevelContainer gLvl = GameDataModel.getLevel(level.levelId);
            if (!gLvl.isLocked) {
                if (setLastLevel && level.levelId > currentLevelIdx) {
                    currentLevelIdx = level.levelId;
                }
                level.renderer.material = level.background;
                level.label.gameObject.active = true;
                for (int i = 0; i < level.fruits.Length; i++ ) {
                    level.fruits[i].active = true;
                    level.fruits[i].renderer.material = level.noFruit;
                }
                // Only reached levels fill slots, and numberOfFruits must not exceed the number of
                // fruit slots.
                if (gLvl.isReached) {
                    int numFruits = gLvl.numberOfFruits;
                    for (int i = 0; i < numFruits; i++) {
                        level.fruits[i].renderer.material = level.fruit;
                    }
                }
            } else {
                level.GetComponent<BoxCollider>().enabled = false;
                level.renderer.material = level.locked;
                level.label.gameObject.active = false;
                level.GetComponent<GUIButtonHoverReleaseColor>().activeMaterial = level.locked;
                for (int i = 0; i < level.fruits.Length; i++)
                {
                    level.fruits[i].active = false;
                }
            }
        }

        pageDots.Initialize(Mathf.CeilToInt(levels.Length / levelsPerPage + 1));
        GameObject spacePage = Instantiate(adPage) as GameObject;
        spacePage.transform.parent = transform;
        // Placed at maxPage * 30 in local space, which is where the strip sits when page equals
        // maxPage.
        spacePage.transform.localPosition = new Vector3(maxPage * 30, 0, 0);
		
		// Level 13 with 10 per page gives page 1 and x = -30.
		page = currentLevelIdx / levelsPerPage;
		transform.position = new Vector3(page * -30f,1f,0f);

        pageDots.setPage(page);
    }

    public void setSwipe() {
        isMovementActive = true;
        // Example: on page 1 with swipeSpeed 3, x = -34 is past -33, so page becomes 2. Then
        // deltaMov = -60 - (-34) = -26 and transistionTime = (26/30)/3, about 0.29 s.
        if (transform.position.x < - page * 30 - swipeSpeed) {
            page ++;
        } else if (transform.position.x > - page * 30 + swipeSpeed) {
            page --;
        }
        
		if (page < 0) page = 0;
		if (page >= maxPage) page = maxPage;

        pageDots.setPage(page);
        initPos = transform.position;
        deltaMov = page * -30f - initPos.x;
        currentTime = 0;
        transistionTime = Mathf.Abs(deltaMov / 30) / swipeSpeed;
        if (deltaMov == 0) {
            isMovementActive = false;
        }
    }

    void Update() {
        if (isMovementActive) {
            currentTime += Time.deltaTime;
            float amount;
            // Once past the duration, the ease is evaluated at transistionTime, so the last frame
            // takes its position from the end of the curve.
            if (currentTime < transistionTime) {
                amount = Equations.ChangeFloat(currentTime, 0, 1, transistionTime, ease);
            } else {
                amount = Equations.ChangeFloat(transistionTime, 0, 1, transistionTime, ease);
            }
            
            transform.position = initPos + new Vector3(amount * deltaMov, 0, 0);
            if (currentTime >= transistionTime) {
                isMovementActive = false;
            }
        }
    }
}
