/*
 * Animated polar view of a block enemy. Start finds the Body and Eyes children, gives the body a
 * random angle and a per-step spin, and picks the body and eye materials from color.
 * CreatorEnemyBlock sets that color right after creating the instance. Each FixedUpdate pulses the
 * uniform scale back and forth with a sine ease and spins the body. reset only repositions and
 * orientates.
 */
using UnityEngine;

public class PolarEnemyBlock : PolarElementBillboard
{

    public CartesianEnemyBlock.Colors color;
    public Material black;
    public Material white;
    public Material blackEye;
    public Material whiteEye;

    public float animationTime = 1.0f;
    public float currentTime = 0;
    public float sign = 1.0f;
    public float minSize = 0.7f;
    public float sizeIncrement = 0.2f;

    public Vector3 rotation;
    GameObject body;
    Eyes eyes;

    private void Start()
    {
        body = transform.FindChild("Body").gameObject;
        eyes = transform.FindChild("Eyes").GetComponent<Eyes>();
        // Integer Random.Range excludes the maximum, so the angle is 0 to 358 degrees.
        body.transform.localEulerAngles = new Vector3(0, 0, Random.Range(0, 359));
        // Applied every fixed step, so the body turns up to 0.3 degrees per step in either
        // direction.
        rotation = new Vector3(0.0f, 0.0f, Random.Range(-0.3f, 0.3f));

        switch (color)
        {
            case CartesianEnemyBlock.Colors.BLACK:
                body.renderer.material = black;
                eyes.eye1.renderer.material = blackEye;
                eyes.eye2.renderer.material = blackEye;
                break;
            case CartesianEnemyBlock.Colors.WHITE:
                body.renderer.material = white;
                eyes.eye1.renderer.material = whiteEye;
                eyes.eye2.renderer.material = whiteEye;
                break;
            // Any other value falls back to a black body and leaves the eye materials unchanged.
            default:
                body.renderer.material = black;
                break;
        }
    }
    private void FixedUpdate()
    {
        // currentTime reverses once it leaves the range 0 to animationTime, so it bounces across
        // that range, overshooting by at most one step.
        if (currentTime < 0 || currentTime > animationTime)
        {
            sign = -sign;
        }

        currentTime += Time.deltaTime * sign;
        float newSize = Equations.ChangeFloat(currentTime, minSize, sizeIncrement, animationTime, Ease.EaseInOutSine);

        transform.localScale = new Vector3(newSize, newSize, newSize);
        body.transform.Rotate(rotation);
    }


    public override void reset()
    {
        moveToWorldPosition();
        orientateAsBillboard();    
    }
}
