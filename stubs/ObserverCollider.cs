// Stand-in for the touch library's collider observer: TouchDown when a press starts on this object's
// collider (a ray from Camera.main through Physics.RaycastAll), TouchUp on the release that ends it.
using UnityEngine;

public delegate void ObserverColliderTouchEventHandler(ObserverTouch touch);

public class ObserverTouch
{
	public ObserverCollider TouchCollider;
}

public class ObserverCollider : MonoBehaviour
{
	public Animation2D animation2D;
	public event ObserverColliderTouchEventHandler TouchDown;
	public event ObserverColliderTouchEventHandler TouchUp;

	bool pressed;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			foreach (RaycastHit hit in Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition)))
			{
				if (hit.transform == transform)
				{
					pressed = true;
					if (TouchDown != null)
						TouchDown(new ObserverTouch { TouchCollider = this });
				}
			}
		}
		else if (Input.GetMouseButtonUp(0) && pressed)
		{
			pressed = false;
			if (TouchUp != null)
				TouchUp(new ObserverTouch { TouchCollider = this });
		}
	}
}
