using UnityEngine;

public class CartesianShip : CartesianElement
{

    protected override PolarCreator getPolarCreator()
    {

        return new CreatorPolarShip(this);

    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer != LayerMask.NameToLayer("Character"))
        {
            return;
        }

        int charFruits = PlanetGameController.Instance.fruitController.charFruits;
        if (charFruits > 0)
        {
            PlanetGameController.Instance.fruitController.addFruits(charFruits);

            // VISUAL FXs
            PolarShip polar = polarElement as PolarShip;
            polar.onFruitsToShip();
        }

    }

    /* ##########################################################
     GIZMO UTILS AND RELATED
     ##########################################################*/

    private const float GIZMO_RADIUS = 0.5f;
    void OnDrawGizmos()
    {
        //----------GIZMO DRAWING-----------------
        Vector3 pos = transform.position;

        Vector3 vert1 = new Vector3(0.5f, 0, 0);
        Vector3 vert2 = new Vector3(0f, 1f, 0);


        Vector3 vertA = pos - vert1;
        Vector3 vertB = pos + vert1;
        Vector3 vertC = pos + vert2;

        Gizmos.color = elemColor;
        Gizmos.DrawLine(vertA, vertB);
        Gizmos.DrawLine(vertA, vertC);
        Gizmos.DrawLine(vertB, vertC);
        Gizmos.DrawLine(pos, vertC);


        GizmoDrawer.drawCircle(pos, 0.1f, 32);

        elemColor.a = 0.20f;
        Gizmos.color = elemColor;
        Gizmos.DrawCube(transform.position, transform.localScale);


    }

}
