// Stand-in for the touch FPS kit the game was built with (not the real one): the aim area that
// turns a touch into a drag, the player's movement input controller and the gun's zoom flag.
using UnityEngine;

/// <summary>A touch area on the screen; a touch inside it drags the aim.</summary>
public class TouchScreenVal
{
    Rect area;

    public TouchScreenVal(Rect area)
    {
        this.area = area;
    }

    /// <summary>How far a touch inside the area moved this frame; zero without one.</summary>
    public Vector2 OnDragDirection(bool fixedTouch)
    {
        if (Input.touchCount == 0)
        {
            return Vector2.zero;
        }
        Touch touch = Input.GetTouch(0);
        bool inside = touch.position.x >= area.xMin && touch.position.x <= area.xMax && touch.position.y >= area.yMin && touch.position.y <= area.yMax;
        return inside ? touch.deltaPosition : Vector2.zero;
    }

    /// <summary>Nothing is drawn here.</summary>
    public void Draw()
    {
    }
}

/// <summary>The player's movement input; the game only switches it off while paused.</summary>
public class FPSInputControllerMobile : MonoBehaviour
{
}

public class Gun : MonoBehaviour
{
    public static bool Zooming;
}
