using UnityEngine;

/// <summary>
/// 摇杆: while the pointer is held, GetTouchPosition is its offset from where the press began
/// divided by radius, at most length 1; zero when not held.
/// </summary>
public class TouchManager : MonoBehaviour
{
    public float radius = 100f;
    private Vector2 pressPosition;
    private Vector2 touchPosition;

    public Vector2 GetTouchPosition
    {
        get { return touchPosition; }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pressPosition = Input.mousePosition;
        }
        if (Input.GetMouseButton(0))
        {
            touchPosition = Vector2.ClampMagnitude(((Vector2)Input.mousePosition - pressPosition) / radius, 1);
        }
        else
        {
            touchPosition = Vector2.zero;
        }
    }
}
