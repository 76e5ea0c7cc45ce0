/*
 * Runs a pop-up panel that slides in over a fading background and shows the one popEnd group
 * chosen by index. For any index other than 0, arrival also hides tarcza's renderer and turns on
 * one of four tryby groups picked from ChooseLevelScript.currentLevel. When a caller sets bTarcza,
 * the tarcza material fades to opaque. After that the active tryby group is switched off and
 * groupLogo is switched on.
 */
using UnityEngine;

public class PopUpScript : MonoBehaviour
{
	public int globalIndex;
	public bool bTrybyModelOn;
	public bool bTarcza;
	
	public GameObject [] popEnd;
	public Transform gamePauseBg;
	public Collider buttonOk;
	
	public GameObject tryby1;
	public GameObject tryby2;
	public GameObject tryby3;
	public GameObject tryby4;
	public GameObject groupLogo;
	
	public GameObject tarcza;
	public Material tarczaMat;

	private bool bShow;
	private bool bHide;
	
	private bool bChangeModel;
	
	private Transform trans;
	private Vector3 showPos;
	private Vector3 hidePos;
	
	private Color showColor;
	private Color hideColor;
	
	private Color tarczaToColor;
	
	private Material mat;
	
	void Awake ()
	{
		mat = gamePauseBg.renderer.material;
		mat.color = new Color( 0, 0, 0, 0 );
		
		showColor = new Color( 0, 0, 0, 0.8f );
		hideColor = new Color( 0, 0, 0, 0 );
		
		trans = transform;
		showPos = new Vector3( 1f, 0, -22f);
		hidePos = trans.position;
		
		bChangeModel = false;
		
		tarczaMat = tarcza.renderer.material;
		// An alpha of 1.1 lies past the target, so the fade actually crosses 1 and ends; a target
		// of exactly 1 would only approach it.
		tarczaToColor = new Color( 1f, 1f, 1f, 1.1f );
	}
	
	void OnEnable()
	{
		mat.color = new Color( 0, 0, 0, 0 );
	}
	
	void ButtonOkColliderOn()
	{
		buttonOk.enabled = true;	
	}
	
	public void Show( int index )
	{
		globalIndex = index;
		
		// Index 0 skips the level-model step.
		if( index != 0 )
		{
			bChangeModel = true;
		}
		
		// An index outside popEnd leaves every group inactive.
		for( int i=0; i<popEnd.Length; ++ i )
		{
			if( i == index )
			{
				popEnd[i].SetActiveRecursively( true );
			}
			else
			{
				popEnd[i].SetActiveRecursively( false );
			}
		}
		
		gamePauseBg.gameObject.active = true;
		bHide = false;
		bShow = true;
	}
	
	public void Hide()
	{
		// The OK collider is disabled before the panel starts leaving, so it can't be pressed
		// mid-slide.
		buttonOk.enabled = false;
		bShow = false;
		bHide = true;
	}
	
	void FixedUpdate ()
	{
		if( bShow )
		{
			if( Vector3.Distance( trans.position, showPos ) > 0.1f )
			{
				trans.position = Vector3.Lerp( trans.position, showPos, Time.smoothDeltaTime * 4 ); 
				if( mat.color.a < 0.7f )
				{
					mat.color = Color.Lerp( mat.color, showColor, Time.smoothDeltaTime * 4f );
				}
			}
			else
			{
				if( bChangeModel )
				{
					bChangeModel = false;
					tarcza.renderer.enabled = false;
					// Levels of 14 or lower map to tryby1, 15 to 28 to tryby2, 29 to 42 to tryby3,
					// and anything higher to tryby4; level 20, for example, picks tryby2.
					if( ChooseLevelScript.currentLevel <= 14 )
					{
						tryby1.SetActiveRecursively( true );
					}
					else if( ChooseLevelScript.currentLevel <= 28 )
					{
						tryby2.SetActiveRecursively( true );
					}
					else if( ChooseLevelScript.currentLevel <= 42 )
					{
						tryby3.SetActiveRecursively( true );
					}
					else
					{
						tryby4.SetActiveRecursively( true );
					}
					bTrybyModelOn = true;
					bShow = false;
				}
				// When bChangeModel was never set, bShow stays true, so this branch runs again on
				// each step and keeps re-enabling OK.
				buttonOk.enabled = true;  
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
				gamePauseBg.gameObject.active = false;
			}
		}
		
		if( bTarcza )
		{
			if( tarczaMat.color.a < 1f)
			{
				tarczaMat.color = Color.Lerp( tarczaMat.color, tarczaToColor, Time.smoothDeltaTime * 2.5f );
			}
			else
			{
				bTarcza = false;
				// Only the first active group in this order is switched off.
				if( tryby1.active )
				{
					tryby1.SetActiveRecursively( false );
				}
				else if( tryby2.active )
				{
					tryby2.SetActiveRecursively( false );
				}
				else if( tryby3.active )
				{
					tryby3.SetActiveRecursively( false );
				}
				else if( tryby4.active )
				{
					tryby4.SetActiveRecursively( false );
				}
				groupLogo.SetActiveRecursively( true );
			}
		}
	}
}
