/*
 * Turns this transform from rightController's touch input. Each frame the reported position is
 * added to the stored pitch and yaw, pitch is clamped to ±80 degrees, and the rotation is eased
 * toward that target.
 */
using UnityEngine;


public class MouseLook : MonoBehaviour {
	public TouchManager rightController;
	
	[SerializeField]
	private Axis axis = Axis.X_AND_Y;
	[Range(0f , 10f)]
	public float sensitivity = 5f;
	private float minimumY = -80f;
	private float maximumY = 80f;
	private Vector2 angles = Vector2.zero;
	
	void Start () {
		angles = transform.eulerAngles;
		// Euler angles come as 0 to 360: an upward pitch reads near 360 and is taken as negative
		// for the clamp below.
		if(angles.x > 180)
		{
			angles.x -= 360;
		}
	}
	
	
	
	void Update () {
		
		float mousex = -rightController.GetTouchPosition.x;
		float mousey = rightController.GetTouchPosition.y;
		// The components are swapped because Euler x is pitch, so vertical input tilts and the
		// negated horizontal input turns.
		Vector2 mouseDirection = new Vector2(mousey,mousex);
		angles += mouseDirection * sensitivity;
		angles.x = Mathf.Clamp(angles.x, minimumY, maximumY);
		if(axis == Axis.Y)
		{
			angles.x =transform.localEulerAngles.x;
		}
		else if(axis == Axis.X)
		{
			angles.y = transform.localEulerAngles.y;
		}
		Quaternion targetOrientation = Quaternion.Euler(angles);
		// The Slerp factor is 25·Δt, about 0.42 at 60 fps. At 25 fps or slower it reaches 1, and
		// the rotation snaps straight to the target.
		transform.localRotation= Quaternion.Slerp(transform.localRotation, targetOrientation, 25 * Time.deltaTime);
	}
}
