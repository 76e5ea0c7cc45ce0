/*
 * Scrolls this object upward by a fixed step on every physics tick and wraps it back to y −20 once
 * it reaches 42. Pressing on any hit object whose name starts with 'C' quadruples the speed until
 * the button is released. Disabling restores the normal speed. Half a second later it resets the
 * position and hides one child per language preference.
 */
using UnityEngine;

public class ScrollerLinearMoveScript : MonoBehaviour
{
	public Camera cam;
	public float speedStep;
	
	private Transform trans;
	private Vector3 moveStep;
	private Vector3 moveDown;
	
	void Awake ()
	{
		trans = transform;
		moveDown = new Vector3( 0, -20f , 0);
	}
	
	void Start ()
	{
		trans.localPosition = moveDown;
		moveStep = new Vector3( 0, speedStep , 0);
	}
	
	void OnDisable()
	{
		moveStep = new Vector3( 0, speedStep , 0);
		Invoke( "MoveTransDown", 0.5f );
	}
	
	void MoveTransDown()
	{
		// Each branch needs every child to have more children than the index it reads; German, for
		// example, reads child 1 of each.
		if( PlayerPrefs.GetInt( "english" ) == 1 )
		{
			trans.GetChild(0).gameObject.SetActiveRecursively( false );
			for( int i = 0; i < trans.childCount; ++ i )
			{
				trans.GetChild(i).GetChild(0).renderer.enabled = false;
			}
		}
		else if( PlayerPrefs.GetInt( "german" ) == 1 )
		{
			trans.GetChild(1).gameObject.SetActiveRecursively( false );
			for( int i = 0; i < trans.childCount; ++ i )
			{
				trans.GetChild(i).GetChild(1).renderer.enabled = false;
			}
		}
		else if( PlayerPrefs.GetInt( "polish" ) == 1 )
		{
			trans.GetChild(2).gameObject.SetActiveRecursively( false );
			for( int i = 0; i < trans.childCount; ++ i )
			{
				trans.GetChild(i).GetChild(2).renderer.enabled = false;
			}
		}
		trans.localPosition = moveDown;
	}
	
	void Update()
	{
		if( Input.GetMouseButtonDown( 0 ) )
		{
			Ray ray = new Ray();
			ray = cam.ScreenPointToRay( Input.mousePosition );
			// All hits are checked, so a 'C' object behind another one still triggers the speedup.
			RaycastHit [] rsRaycastAll = Physics.RaycastAll( ray );
			foreach( RaycastHit rs in rsRaycastAll )
			{
				if( rs.transform.name[0] == 'C' )
				{
					moveStep = new Vector3( 0, speedStep * 4 , 0);
				}
			}
		}
		else if( Input.GetMouseButtonUp(0) )
		{
			moveStep = new Vector3( 0, speedStep , 0);
		}
	}

	void FixedUpdate()
	{
		trans.localPosition += moveStep;
		
		if( trans.localPosition.y >= 42 )
		{
			trans.localPosition = moveDown;
		}
	}
}
