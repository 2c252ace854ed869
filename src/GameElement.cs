using UnityEngine;

/// <summary>
/// Game element.
/// All elements must heredate from this class in order to be recognized as a correct element
/// We need this? as MonoBehauviors dont work with interfaces
/// </summary>
public abstract class GameElement : MonoBehaviour
{
    public virtual void link()
    {

    }

    public virtual void reset()
    {

    }

    public virtual void update()
    {

    }

    public virtual void fixedUpdate()
    {

    }

    public virtual void onPause()
    {

    }

    public virtual void onResume()
    {

    }
}
