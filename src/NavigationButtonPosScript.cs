/*
 * Moves two button groups between fixed local positions under one state value that is set from
 * outside. The states show, halfHide and hide drive this object, and the three special states
 * drive specialNavigationButton. Each step eases the chosen transform toward its target and
 * switches colliders so that hidden buttons can't be clicked. Reaching a target resets the state
 * to none, which also skips the later checks in the same step.
 */
using UnityEngine;

/// <summary>
/// Navigation button position script.
/// </summary>
public class NavigationButtonPosScript : MonoBehaviour
{
	public Collider cheatCollider;
	public Transform specialNavigationButton;
	
	private Transform trans;
	/// <summary>
	/// Indexes 0 to 2 pair with show, halfHide and hide, and 3 to 5 pair with the special states,
	/// which also sit one unit forward on z.
	/// </summary>
	private Vector3 [] targetPos;
	
	public enum State
	{
		show,
		halfHide,
		hide,
		specialShow,
		specialHalfHide,
		specialHide,
		none
	};
	
	public State state;
	
	void Start ()
	{
		trans = transform;
		targetPos = new Vector3[6];
		
		targetPos[0] = new Vector3( 0f, 0f, 0.0f );
		targetPos[1] = new Vector3( 0f, 11.5f, 0.0f );
		targetPos[2] = new Vector3( 0f, 15f, 0.0f );
		targetPos[3] = new Vector3( 0f, 7f, 1f );
		targetPos[4] = new Vector3( 0f, 11.5f, 1f );
		targetPos[5] = new Vector3( 0f, 15f, 1f );
		
		// Starting at none leaves both groups where the scene placed them until some caller sets
		// state.
		state = State.none;
	}
	
	void FixedUpdate()
	{
		if( state == State.show )
		{
			if( ! cheatCollider.enabled )
			{
				cheatCollider.enabled = true;
			}
			// Each step covers smoothDeltaTime*4 of the remaining gap, about 8% at 0.02 s, so a
			// 15-unit move shrinks to 13.8 after one step and stops once it is within 0.1.
			if( Vector3.Distance( trans.localPosition, targetPos[0] ) > 0.1f )
			{
				trans.localPosition = Vector3.Lerp( trans.localPosition, targetPos[0], Time.smoothDeltaTime * 4f ); 
			}
			else
			{
				state = State.none;
			}
		}
		if( state == State.halfHide )
		{
			if( ! cheatCollider.enabled )
			{
				cheatCollider.enabled = true;
			}
			if( Vector3.Distance( trans.localPosition, targetPos[1] ) > 0.1f )
			{
				trans.localPosition = Vector3.Lerp( trans.localPosition, targetPos[1], Time.smoothDeltaTime * 4f ); 
			}
			else
			{
				state = State.none;
			}
		}
		if( state == State.hide )
		{
			// Only the full hide turns the cheat collider off; halfHide keeps it clickable.
			if( cheatCollider.enabled )
			{
				cheatCollider.enabled = false;
			}
			if( Vector3.Distance( trans.localPosition, targetPos[2] ) > 0.1f )
			{
				trans.localPosition = Vector3.Lerp( trans.localPosition, targetPos[2], Time.smoothDeltaTime * 4f ); 
			}
			else
			{
				state = State.none;
			}
		}
		if( state == State.specialShow )
		{
			// Every child of the special group must carry a collider, or reading its enabled flag
			// throws a NullReferenceException.
			for( int i=0; i<specialNavigationButton.childCount; ++ i )
			{
				if( ! specialNavigationButton.GetChild( i ).collider.enabled )
				{
					specialNavigationButton.GetChild( i ).collider.enabled = true;
				}
			}
			
			if( Vector3.Distance( specialNavigationButton.localPosition, targetPos[3] ) > 0.1f )
			{
				specialNavigationButton.localPosition = Vector3.Lerp( specialNavigationButton.localPosition, targetPos[3], Time.smoothDeltaTime * 4f ); 
			}
			else
			{
				state = State.none;
			}
		}
		if( state == State.specialHalfHide )
		{
			for( int i=0; i<specialNavigationButton.childCount; ++ i )
			{
				if( ! specialNavigationButton.GetChild( i ).collider.enabled )
				{
					specialNavigationButton.GetChild( i ).collider.enabled = true;
				}
			}
			
			if( Vector3.Distance( specialNavigationButton.localPosition, targetPos[4] ) > 0.1f )
			{
				specialNavigationButton.localPosition = Vector3.Lerp( specialNavigationButton.localPosition, targetPos[4], Time.smoothDeltaTime * 4f ); 
			}
			else
			{
				state = State.none;
			}
		}
		if( state == State.specialHide )
		{
			for( int i=0; i<specialNavigationButton.childCount; ++ i )
			{
				if( specialNavigationButton.GetChild( i ).collider.enabled )
				{
					specialNavigationButton.GetChild( i ).collider.enabled = false;
				}
			}
			if( Vector3.Distance( specialNavigationButton.localPosition, targetPos[5] ) > 0.1f )
			{
				specialNavigationButton.localPosition = Vector3.Lerp( specialNavigationButton.localPosition, targetPos[5], Time.smoothDeltaTime * 4f ); 
			}
			else
			{
				state = State.none;
			}
		}
	}
}
