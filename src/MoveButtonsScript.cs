/*
 * Slides this object's local position between a hide point, taken from where it starts, and the
 * local origin. Show and Hide each schedule a delayed flag flip, and FixedUpdate then eases toward
 * whichever target is active until it is within 0.1 units.
 */
using UnityEngine;

public class MoveButtonsScript : MonoBehaviour
{
	public Vector3 showPosition;
	public Vector3 hidePosition;
	public float showDelay;
	public float hideDelay;
	
	private Transform trans;
	
	private bool bShow;
	private bool bHide;
	
	void Start ()
	{
		trans = transform;
		// Any inspector value is overwritten here, so the shown position is always the parent's
		// origin.
		showPosition = Vector3.zero;
		hidePosition = trans.localPosition;
		bShow = false;
		bHide = false;
	}

	void FixedUpdate ()
	{
		if( bShow )
		{
			if( Vector3.Distance( trans.localPosition, showPosition ) > 0.1f )
			{
				trans.localPosition = Vector3.Lerp( trans.localPosition, showPosition, Time.smoothDeltaTime * 4f ); 
			}
			else
			{
				bShow = false;
			}
		}
		
		if( bHide )
		{
			if( Vector3.Distance( trans.localPosition, hidePosition ) > 0.1f )
			{
				trans.localPosition = Vector3.Lerp( trans.localPosition, hidePosition, Time.smoothDeltaTime * 4f ); 
			}
			else
			{
				bHide = false;
			}
		}
	}
	
	public void Show()
	{
		Invoke( "LerpShowPos", showDelay );
	}
	
	public void Hide()
	{
		Invoke( "LerpHidePos", hideDelay );
	}
	
	private void LerpShowPos()
	{
		bHide = false;
		bShow = true;
	}
	
	private void LerpHidePos()
	{
		bShow = false;
		bHide = true;
	}
}
