/*
 * Rotates camera3dJoint by pointer drag: each frame with the button held turns pointer movement
 * since the previous frame into pitch and yaw added to a target rotation, and every frame eases
 * the joint toward that target.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour 
{
	public Transform camera3dJoint;
	
	public float speed;
	
	Vector3 rotationTmp;
	Vector3 poprzedniaPozycja;
	Quaternion targetRotation;
	
	void Start()
	{
		if(Screen.width == 480 || Screen.height == 480)
		{
			// A 480-pixel width or height divides speed by 1.5, so easing is slower.
			speed/= 1.5f;
		}
	}
	
	void OnEnable()
	{
		poprzedniaPozycja = Input.mousePosition;
		targetRotation = camera3dJoint.rotation;
	}
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			poprzedniaPozycja = Input.mousePosition;
		}
		else if(Input.GetMouseButton(0))
		{
			rotationTmp.x = (Input.mousePosition.y-poprzedniaPozycja.y)*-0.35f;
			rotationTmp.y = (Input.mousePosition.x-poprzedniaPozycja.x)*0.35f;
			
			// Above 1/1.8 of the screen height the yaw sign flips, so horizontal drags there turn
			// the opposite way.
			if(Input.mousePosition.y > Screen.height/1.8f)
			{
				rotationTmp.y = (Input.mousePosition.x-poprzedniaPozycja.x)*-0.35f;
			}
			
			rotationTmp.z = 0;
			rotationTmp += targetRotation.eulerAngles;
			
			// Pitch is clamped to the 279.5 to 359.9 degree range.
			if(rotationTmp.x>359.9)
			{
				rotationTmp.x = 359.9f;
			}
			
			if(rotationTmp.x<279.5)
			{
				rotationTmp.x = 279.5f;
			}
			
			rotationTmp.z = 0;
			targetRotation = Quaternion.Euler(rotationTmp);
			
			poprzedniaPozycja = Input.mousePosition;
		}
		
		camera3dJoint.rotation = Quaternion.Lerp(camera3dJoint.rotation,targetRotation,Time.smoothDeltaTime*speed);
	}
}
