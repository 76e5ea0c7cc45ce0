/*
 * Shows and hides a no-hints panel over a darkening background, with a hints-shop button that
 * starts to rise half a second after the panel starts moving. Show and Hide only set flags and
 * schedule ShowShop. FixedUpdate then eases the panel and the background tint and, separately, the
 * shop button, snapping each one to its end point once it is close. Hide cancels any pending
 * ShowShop so the button cannot rise after the panel has been dismissed.
 */
using UnityEngine;

public class NoHintsScript : MonoBehaviour
{
	public HintsArrowScript hintsArrowScript;
	public Transform gamePauseBg;
	public Transform hintsShopButton;
	public Collider hintsShopButtonOnCollider;

	private Transform trans;
	private Vector3 showPos;
	private Vector3 hidePos;
	
	private Vector3 hintsShopHidePos;
	private Vector3 hintsShopShowPos;
	
	private bool bShow;
	private bool bHide;
	
	private bool bShowShop;
	private bool bHideShop;

	private Color showColor;
	private Color hideColor;
	
	private Material mat;
	
	void Awake ()
	{
		mat = gamePauseBg.renderer.material;
		mat.color = new Color( 0, 0, 0, 0 );
		
		showColor = new Color( 0, 0, 0, 0.8f );
		hideColor = new Color( 0, 0, 0, 0 );
		
		trans = transform;
		showPos = new Vector3( 1f, 0, -19f);
		// The hidden position is wherever the panel sits in the scene at wake time.
		hidePos = trans.position;
		hintsShopHidePos = new Vector3( 1f, -13f, -18.5f );
		hintsShopShowPos = new Vector3( 1f, 1.5f, -18.5f );
	}
	
	void OnEnable()
	{
		// Resets the tint to transparent on each re-enable so that a new Show fades in from clear.
		mat.color = new Color( 0, 0, 0, 0 );
	}

	public void Show()
	{
		hintsArrowScript.enabled = true;
		gamePauseBg.gameObject.active = true;
		
		bHide = false;
		bShow = true;
		
		Invoke( "ShowShop", 0.5f );	
	}
	
	public void Hide()
	{
		hintsArrowScript.enabled = false;
		CancelInvoke( "ShowShop" );
		
		bShow = false;
		bHide = true;
		
		// The shop collider goes off at once on hide and comes back only when the button has fully
		// arrived on a later show.
		hintsShopButtonOnCollider.enabled = false;
		
		bShowShop = false;
		bHideShop = true;
	}
	
	void ShowShop()
	{
		bHideShop = false;
		bShowShop = true;
	}

	void FixedUpdate ()
	{
		if( bShow )
		{
			if( Vector3.Distance( trans.position, showPos ) > 0.1f )
			{
				trans.position = Vector3.Lerp( trans.position, showPos, Time.smoothDeltaTime * 4 ); 
				// The tint rises only while it is below 0.7, though it aims at 0.8, so it settles
				// just past 0.7.
				if( mat.color.a < 0.7f )
				{
					mat.color = Color.Lerp( mat.color, showColor, Time.smoothDeltaTime * 4f );
				}
			}
			else
			{
				bShow = false;
				trans.position = showPos;
			}
		}
		else if( bHide )
		{
			if( Vector3.Distance( trans.position, hidePos ) > 0.1f )
			{
				trans.position = Vector3.Lerp( trans.position, hidePos, Time.smoothDeltaTime * 4 ); 
				if( mat.color.a > 0.0f )
				{
					mat.color = Color.Lerp( mat.color, hideColor, Time.smoothDeltaTime * 4f );
				}
			}
			else
			{
				bHide = false;
				trans.position = hidePos;
				// The background is deactivated once the panel is home, whatever alpha the tint
				// still has.
				gamePauseBg.gameObject.active = false;
			}
		}
		
		if( bShowShop )
		{
			if( Vector3.Distance( hintsShopButton.localPosition, hintsShopShowPos ) > 0.05f )
			{
				hintsShopButton.localPosition = Vector3.Lerp( hintsShopButton.localPosition, hintsShopShowPos, Time.smoothDeltaTime * 4 ); 
			}
			else
			{
				hintsShopButtonOnCollider.enabled = true;
				hintsShopButton.position = hintsShopShowPos;
				bShowShop = false;
			}
		}
		else if( bHideShop )
		{
			if( Vector3.Distance( hintsShopButton.localPosition, hintsShopHidePos ) > 0.05f )
			{
				hintsShopButton.localPosition = Vector3.Lerp( hintsShopButton.localPosition, hintsShopHidePos, Time.smoothDeltaTime * 4 ); 
			}
			else
			{
				hintsShopButton.position = hintsShopHidePos;
				bHideShop = false;
			}
		}
	}
}
