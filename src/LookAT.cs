/*
 * Rotates obj from a one-finger drag. The first touch's position is kept when the finger goes
 * down. Each later frame compares the current position with it, picks the axis along which the
 * finger has moved farther, and turns obj about its own up or right axis at 200 degrees per
 * second. The turn continues every frame while the finger stays away from its start point, and
 * stops when the touch ends.
 */
using UnityEngine;

public class LookAT : MonoBehaviour
{
    public GameObject Target; //用来接收目标对象（pillow）

    Vector3 startFingerPos; //手指按下屏幕的位置
    Vector3 nowFingerPos; //拖动过程中手指的位置

    float xMoveDistance;  //手指在屏幕X轴上的移动距离
    float yMoveDistance;  //手指在屏幕Y轴上的移动距离
    /// <summary>
    /// Direction code chosen each frame: ±1 for a horizontal drag and ±2 for a vertical one.
    /// </summary>
    int backValue;

    // Use this for initialization
    void Start()
    {

    }

    public GameObject obj;			//进行翻转的物体  
                                    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount <= 0)
        {
            return;
        }

        if (Input.touches[0].phase == TouchPhase.Began)
        {
            //获取手指按下屏幕的触点  
            startFingerPos = Input.GetTouch(0).position; 
        }
        //获取拖动过程中手指的触点坐标  
        nowFingerPos = Input.GetTouch(0).position;  

        // Resetting the start point here means a touch that ends produces no turn in that frame.
        if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
        {
            startFingerPos = nowFingerPos;
            return;
        }

        // A finger that has not moved from its start point gives no direction, so nothing turns.
        if (startFingerPos == nowFingerPos)
        {
            return;
        }

        xMoveDistance = Mathf.Abs(nowFingerPos.x - startFingerPos.x);
        yMoveDistance = Mathf.Abs(nowFingerPos.y - startFingerPos.y);

        // From a start of (100,100) to (160,120), the x gap of 60 beats the y gap of 20 and is
        // positive, so backValue is -1 and obj turns -200 degrees per second about its up axis.
        // Equal gaps fall to the vertical branch.
        if (xMoveDistance > yMoveDistance)
        {
            if ((nowFingerPos.x - startFingerPos.x) > 0)
            {
                backValue = -1;
            }
            else
            {
                backValue = 1;
            }
        }
        else
        {
            if ((nowFingerPos.y - startFingerPos.y) > 0)
            {
                backValue = 2;
            }
            else
            {
                backValue = -2;
            }
        }

        if (backValue == -1)
        {
            obj.transform.Rotate(Vector3.up * -1 * Time.deltaTime * 200);
        }
        else if (backValue == 1)
        {
            obj.transform.Rotate(Vector3.up * Time.deltaTime * 200);
        }
        else if (backValue == 2)
        {
            obj.transform.Rotate(Vector3.right * Time.deltaTime * 200);
        }
        else if (backValue == -2)
        {
            obj.transform.Rotate(Vector3.right * -1 * Time.deltaTime * 200);
        }

    }
}
