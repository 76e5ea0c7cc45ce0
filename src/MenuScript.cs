/*
 * Runs a Unity main menu built as a vertical stack of boards, and moves between them on button
 * taps or swipes. Awake and Start set up the version-dependent visuals, the store and ChartBoost
 * plugins, language, sound and the reset toggle. They then wire every ObserverCollider in buttons
 * to ButtonDown and ButtonUp. Those two methods find the touched button by its array index and
 * cast that index to Button, so buttons must be ordered exactly like that enum. ButtonUp and the
 * swipe code in Update call SwitchBoard, which sets currentBoard, and FixedUpdate eases the menu
 * toward that board's entry in targetMenuPos and animates the shop panel. Settings and progress
 * persist in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using System.Collections;

public class MenuScript : MonoBehaviour
{
	/// <summary>
	/// Each value is an index into both boardsMenu and targetMenuPos, so the order here must match
	/// both arrays.
	/// </summary>
	public enum Boards
	{
		main = 0,
		chooseLevel,
		levelNumber,
		options,
		sounds,
		language,
		credits,
		resetGame,
		instructions,
		resumGame
	}
	
	/// <summary>
	/// Each value is the index of its collider in buttons. Several methods also address buttons by
	/// raw number: 16/17 music, 20/21 sounds, 22–24 languages, 25–27 reset No/Yes/Ok, 36 giftMenu,
	/// 37 safeMenu, 38 shopHints, 39/40 hint packs, 43 shopHintsBack, 45/46 freeNo/freeYes, 49
	/// tellFriend, 50 restore. Inserting or reordering a value shifts all of these indices.
	/// </summary>
	public enum Button
	{
		play = 0,
		options,
		chooseLevelRight,
		chooseLevelLeft,
		chooseLevel,
		chooseLevelBack,
		optionsBack,
		levelNumberBack,
		sound,
		language,
		credits,
		resetGame,
		soundsBack,
		languageBack,
		creditsBack,
		resetGameBack,
		soundMusicOff,
	  	soundMusicOn,
    	soundDialoguesOff,
    	soundDialoguesOn,
    	soundSoundsOff,
    	soundSoundsOn,
		languageEnglish,
		languageGerman,
		languagePolish,
		resetGameNo,
		resetGameYes,
		resetGameOk,
		instructions,
		unlockStarter,
		unlockTrainee,
		unlockSpecialist,
		unlockProfessional,
		instructionsBack,
		instructionsRight,
		instructionsLeft,
		giftMenu,
		safeMenu,
		shopHints,
		shopHints25,
		shopHints50,
		giftNo,
		giftYes,
		shopHintsBack,
		fullScreen,
		freeNo,
		freeYes,
		resumGameContinue,
		resumGameCancel,
		tellFriend,
		restore
	}
	
	public enum SoundSettings
	{
		musicOn = 0,
		musicOff,
		dialogOn,
		dialogOff,
		soundOn,
		soundOff,
	}
	/// <summary>
	/// Static, so its value carries over into the next load of this menu. When Awake finds it true,
	/// it locks the menu input and schedules ShowSafe, which clears the flag again.
	/// </summary>
	public static bool showSafe = false;
	/// <summary>
	/// Static; set only after the cheat activator has been held for five seconds, and it gates the
	/// four unlock buttons in ButtonUp.
	/// </summary>
	public static bool cheatAreActivated = false;
	/// <summary>
	/// Static copy of FULL_VERSION, taken in Awake once the purchase state has been merged in.
	/// </summary>
	public static bool FV = false;
	/// <summary>
	/// If this inspector flag is false, Awake falls back to GameConfig.IsBought, so either source
	/// can switch on the full version.
	/// </summary>
	public bool FULL_VERSION = false;
	public BlinkScript blinkScript = null;
	public UnityEngine.Renderer fullScreenBox = null;
	public ObserverCollider cheatActivator = null;
	public Animation2D okienkaPoziomow=null;
	public GameObject[] textForFullVersion = null;
	public GameObject[] textForFreeVersion = null;
	public GameObject more = null;
	public GameObject gift = null;
	public GameObject safeUnfinished = null;
	public GameObject safeFinished = null;
	public GameObject safeFreeVersion = null;
	public GameObject shopBgFullVersion = null;
	public GameObject shopBgFreeVersion = null;
	public GameObject shopJoint = null;
	public GameObject cheat = null;
	public GameObject reloadLevel = null;
	public GameObject restoreRoot = null;
	public SpriteText secretCode = null;
	public Camera cam = null;
	public float speed = 0;	
	public Renderer[] soundSettings = null;
	public Renderer[] resetSettings = null;
	public Renderer[] languageEnglish = null;
	public Renderer[] languageGerman = null;
	public Renderer[] languagePolish = null;
	public Renderer[] moreLang = null;
	public Renderer[] moreButton = null;
	public GameObject[] boardsMenu = null;
	public ScrollerLinearMoveScript scrollerLinearMoveScript = null;
	public MenuItemScript[] menuItemScript = null;
	public ChooseLevelScript chooseLevelScript = null;
	public RotateGearsScript rotateScript = null;
	public InstructionsScript instructionsScript = null;
	public Transform menu = null;
	public Transform scroller = null;
	public ObserverCollider[] buttons = null;
	/// <summary>
	/// The board the menu shows or is sliding toward; FixedUpdate uses it as the index into
	/// targetMenuPos.
	/// </summary>
	Boards currentBoard = Boards.main;	
	
	/// <summary>
	/// Drag threshold in pixels, one sixteenth of the screen height. On an 800-pixel-high screen, a
	/// press that moves more than 50 pixels between down and up counts as a drag and does not fire
	/// the button.
	/// </summary>
	float tolerancjaPrzesuniecia = Screen.height / 16f;	
	/// <summary>
	/// The minimum swipe travel is set in Start: Screen.height / 11 vertically and Screen.width /
	/// 16 horizontally.
	/// </summary>
	float wektorPionowy; 
	float wektorPoziomy;
	/// <summary>
	/// Pointer positions at mouse down and mouse up, used by the swipe code in Update. They are
	/// zeroed whenever gestures are turned back on.
	/// </summary>
	Vector2 poprzedniaPozycja = Vector2.zero;				
	Vector2 aktualnaPozycja = Vector2.zero;
	
	Vector3[] targetMenuPos;
	/// <summary>
	/// Enables swipe navigation in Update. It is cleared while the safe, shop or gift popup or the
	/// resume board is open.
	/// </summary>
	bool mouseGest = false;
	/// <summary>
	/// Requests that FixedUpdate grow or shrink shopJoint; each flag clears itself once its scale
	/// threshold is passed.
	/// </summary>
	bool bScaleShopUp = false;
	bool bScaleShopDown = false;
	bool bGiftShow = false;
	bool bGiftHide = false;
	bool bSafeShow = false;
	bool bSafeHide = false;
	Vector3 shopScaleUp;
	Vector3 shopScaleDown;
	Vector3 shopHintsBackShowPos;
	Vector3 shopHintsBackHidePos;
	Vector3 tmp;
	/// <summary>
	/// Set while a ChartBoost more-apps screen is open, so further taps on giftMenu do nothing; the
	/// finish event clears it.
	/// </summary>
	bool moreBtnBlocker = false;
	
	/// <summary>
	/// Debounce deadline. ButtonUp sets it 0.55 s ahead after a non-exempt button fires, and every
	/// swipe sets it too; until Time.time passes it, non-exempt buttons are ignored.
	/// </summary>
	float tmpTime;
	
	/// <summary>
	/// Detaches the store, ChartBoost, alert and per-button handlers, so a disabled menu receives
	/// no more callbacks.
	/// </summary>
	void OnDisable()
	{
		IABAndroidManager.purchaseFailedEvent -= HandleIABAndroidManagerpurchaseFailedEvent;
		IABAndroidManager.purchaseSucceededEvent -= HandleIABAndroidManagerpurchaseSucceededEvent;
		ChartBoostAndroidManager.didFinishMoreAppsEvent -= HandleChartBoostManagerdidFinishMoreAppsEvent;
		EtceteraAndroidManager.alertCancelledEvent -= HandleEtceteraAndroidManageralertCancelledEvent;
		EtceteraAndroidManager.alertButtonClickedEvent -= HandleEtceteraAndroidManageralertButtonClickedEvent;
		
		foreach( ObserverCollider o in buttons )
		{
			o.TouchDown -= ButtonDown;
			o.TouchUp -= ButtonUp;
		}
	}
	
	void Awake()
	{
		// The serialized flag wins if it is set; otherwise the stored purchase state decides.
		if( !FULL_VERSION ) 
		{
			FULL_VERSION = GameConfig.IsBought;
		}
		
		FV = FULL_VERSION;
		
		// The finish event clears moreBtnBlocker, and an interstitial is cached up front.
		ChartBoostAndroid.init( "YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE" );
		ChartBoostAndroidManager.didFinishMoreAppsEvent += HandleChartBoostManagerdidFinishMoreAppsEvent;
		ChartBoostAndroid.cacheInterstitial( null ); 
		
		// Free version: the full-version shop background and texts are hidden, and the free ones
		// are shown together with the restore button.
		if( !FULL_VERSION )
		{
			shopBgFullVersion.SetActiveRecursively(false);
			
			foreach(GameObject go in textForFullVersion) go.active =false;
			
			tmp = new Vector3(-100, 0, 0);
			
			shopBgFreeVersion.SetActiveRecursively(true);
			
			foreach(GameObject go in textForFreeVersion) go.active =true;
			restoreRoot.SetActiveRecursively(true);
			
		    // In the free version, level-number entries 12 and 13 are moved to x = -100, outside
		    // the visible layout.
		    for(var i=12;i<14;i++)
		    {
				chooseLevelScript.levelNumber[i].transform.localPosition = tmp;
		    }
			
			okienkaPoziomow.SetProgress(0.75f);
			
		} else {
			shopBgFullVersion.SetActiveRecursively(true);
			
			foreach(GameObject go in textForFullVersion) go.active =true;
			restoreRoot.SetActiveRecursively(false);
			
			shopBgFreeVersion.SetActiveRecursively(false);
			
			foreach(GameObject go in textForFreeVersion) go.active =false;
		}
		
		// -1 is Unity's SleepTimeout.NeverSleep value, so the screen stays on while the menu runs.
		Screen.sleepTimeout = -1;
		
		// Single touch only, so the Input.mousePosition values used by the drag and swipe code
		// follow one finger.
		Input.multiTouchEnabled = false;

		// On first launch a code is generated once, lower-cased, stored under "ujm" and displayed.
		// Start shows the stored value again on every later launch.
		if( PlayerPrefs.GetInt( "firstRun", 0 ) == 0 )
		{
	      	PlayerPrefs.SetInt( "firstRun", 1 );
	      	PlayerPrefs.SetString( "ujm", SpecialCodeGenerator.GenerateSpecialCode().ToLower() );
	      	
			secretCode.Text = PlayerPrefs.GetString( "ujm" );	
		}
		
		// Animated buttons need their mesh built and their current frame applied before ButtonDown
		// and ButtonUp call SetFrame on them.
		for( int i = 0; i < buttons.Length; ++i )
		{
			if( buttons[ i ].animation2D != null )
			{
				buttons[ i ].animation2D.InitAnimationMesh();
				buttons[ i ].animation2D.SetFrame(buttons[ i ].animation2D.CurrentFrame);
			}
		}
		
		mouseGest = true;
		
		currentBoard = Boards.main;		

		// The system language only picks the defaults used when no language has been stored yet.
		// Each language setter writes all three keys, so after any choice the stored values win.
		// SetLanguage applies them in English, German, Polish order, and only a setter that
		// receives 1 changes anything.
		if(Application.systemLanguage == SystemLanguage.German )
		{
			SetLanguage( PlayerPrefs.GetInt( "english", 0 ), PlayerPrefs.GetInt( "german", 1 ), PlayerPrefs.GetInt( "polish", 0 ) );
		}
		else if(Application.systemLanguage == SystemLanguage.Polish )
		{
			SetLanguage( PlayerPrefs.GetInt( "english", 0 ), PlayerPrefs.GetInt( "german", 0 ), PlayerPrefs.GetInt( "polish", 1 ) );
		}
		else // Other = English
		{
			SetLanguage( PlayerPrefs.GetInt( "english", 1 ), PlayerPrefs.GetInt( "german", 0 ), PlayerPrefs.GetInt( "polish", 0 ) );
		}
		
		more.SetActiveRecursively(true);
		
		// Turns on the label for the "more" button that matches the stored language.
		if(PlayerPrefs.GetInt("english") == 1) { moreLang[0].enabled = true; }
		else if(PlayerPrefs.GetInt("german") == 1) { moreLang[1].enabled = true; }
		else if(PlayerPrefs.GetInt("polish") == 1) { moreLang[2].enabled = true; }
		
		// A pending safe popup locks input: gestures are turned off and the gift, safe, play,
		// options, instructions and shopHints colliders are disabled. ShowSafe then runs 0.7 s
		// later.
		if( showSafe )
		{
			mouseGest = false;
			
			( buttons[ 36 ].collider as Collider ).enabled = false;
			( buttons[ 37 ].collider as Collider ).enabled = false;

			( buttons[ ( int )Button.play ].collider as Collider ).enabled = false;
			( buttons[ ( int )Button.options ].collider as Collider ).enabled = false;
			( buttons[ ( int )Button.instructions ].collider as Collider ).enabled = false;
			( buttons[ 38 ].collider as Collider ).enabled = false;
			
			Invoke( "ShowSafe", 0.7f );
		}	
		
		// Must run last, because when a save exists it overrides the currentBoard and gesture
		// state set above.
		PrepareToLoadProgress();
	}
	
	/// <summary>
	/// ChartBoost calls this when the more-apps screen closes; it makes the giftMenu button usable
	/// again.
	/// </summary>
	void HandleChartBoostManagerdidFinishMoreAppsEvent (string obj)
	{
		moreBtnBlocker = false;
	}

	/// <summary>
	/// Performs the same unblocking as the finish handler.
	/// </summary>
	void HandleChartBoostManagerdidFailMoreAppsEvent ()
	{
		moreBtnBlocker = false;
	}
	
	void HandleIABAndroidManagerpurchaseFailedEvent (string obj, string s1)
	{
		Debug.Log( "BuyFail: " + obj );
	}

	/// <summary>
	/// Store success callback, chosen by product id. Either hint pack adds 15 or 50 to
	/// "hintCounterLimit" and closes the shop; a missing key reads as 0, so the first 15-pack
	/// leaves the limit at 15. The unlock product marks the game as bought and activates
	/// reloadLevel. In the editor, freeYes and restore call this method directly.
	/// </summary>
	void HandleIABAndroidManagerpurchaseSucceededEvent (string s, string s1)
	{
		if( s == "15hintspack_skylinefreeversion" )
		{
			int hintTmp = PlayerPrefs.GetInt( "hintCounterLimit" );
			hintTmp += 15;
			
			PlayerPrefs.SetInt( "hintCounterLimit", hintTmp );
			HideShop();
		}
		else
		if( s == "50hintspack_skylinefreeversion" )
		{
			int hintTmp = PlayerPrefs.GetInt( "hintCounterLimit" );
			hintTmp += 50;
			
			PlayerPrefs.SetInt( "hintCounterLimit", hintTmp );
			HideShop();
		}
		else
		if( s == "unlock_skylinefreeversion" )
		{
			GameConfig.IsBought = true;
			reloadLevel.SetActiveRecursively( true );
		}		
	}
	
	void CheckPrice( string s1, string s2 )
	{
		Debug.Log( "CheckPrice: " + s1 + "; " + s2 );
	}

	// Use this for initialization
	void Start () 
	{		
		// Store initialisation and purchase callbacks; OnDisable removes these subscriptions.
		IABAndroid.init( "YOUR_GOOGLE_PLAY_PUBLIC_KEY" );
		IABAndroidManager.purchaseFailedEvent += HandleIABAndroidManagerpurchaseFailedEvent;
		IABAndroidManager.purchaseSucceededEvent += HandleIABAndroidManagerpurchaseSucceededEvent;
		
		
		bScaleShopUp = false;
		bScaleShopDown = false;
		
		// The grow target of 1.1 lies past FixedUpdate's stop threshold of 1, so the lerp actually
		// crosses 1; a target of exactly 1 would only ever approach it. The shrink target of 0
		// plays the same role for the 0.05 threshold.
		shopScaleUp = new Vector3( 1,1.1f,1 );
		shopScaleDown = new Vector3( 1,0,1 );
		// Local positions for shopHintsBack (buttons[43]), which FixedUpdate moves in step with
		// the shop scale.
		shopHintsBackHidePos = new Vector3( 0, -20, -2.2f );
		shopHintsBackShowPos = new Vector3( 0, -13.5f, -2.2f );
		
		
		poprzedniaPozycja = Vector2.zero;				
		aktualnaPozycja = Vector2.zero;
		
		// On a 1280x720 screen, this gives about 65 pixels of vertical and 80 pixels of horizontal
		// swipe travel.
		wektorPionowy = Screen.height / 11f;
		wektorPoziomy = Screen.width / 16f;

		secretCode.Text = PlayerPrefs.GetString( "ujm" );		
		
		// Sized by boardsMenu, but ten entries are written, so boardsMenu needs at least ten
		// elements. The index is the Boards value: main sits at y 64; chooseLevel, options and
		// instructions at 32; resumGame at 96; the rest at 0.
		targetMenuPos = new Vector3[ boardsMenu.Length ];	
		targetMenuPos[ 0 ] = new Vector3( 0, 64 , -15 );
		targetMenuPos[ 1 ] = new Vector3( 0, 32 , -15 );
		targetMenuPos[ 2 ] = new Vector3( 0, 0 , -15 );
		targetMenuPos[ 3 ] = new Vector3( 0, 32 , -15 );
		targetMenuPos[ 4 ] = new Vector3( 0, 0 , -15 );
		targetMenuPos[ 5 ] = new Vector3( 0, 0 , -15 );
		targetMenuPos[ 6 ] = new Vector3( 0, 0 , -15 );
		targetMenuPos[ 7 ] = new Vector3( 0, 0 , -15 );
		targetMenuPos[ 8 ] = new Vector3( 0, 32 , -15 );
		targetMenuPos[ 9 ] = new Vector3( 0, 96 , -15 );

		// OnDisable undoes this wiring.
		foreach( ObserverCollider o in buttons )
		{
			o.TouchDown += ButtonDown;
			o.TouchUp += ButtonUp;
		}
		
		// Holding this collider starts CheatCor; releasing it stops the hold.
		cheatActivator.TouchDown += CheatDown;
		cheatActivator.TouchUp += CheatUp;
		
		// Music and sound default to on (1) when never stored. SetResetGame(0) starts the reset
		// board on No, with Ok disabled.
		int music = PlayerPrefs.GetInt( "music", 1 );
		int sound = PlayerPrefs.GetInt( "sound", 1 );
		
		SetSounds( music, sound );
		SetResetGame( 0 );
	}
	
	/// <summary>
	/// Runs once through Invoke from Awake and clears showSafe, so the next menu load skips it. It
	/// re-enables only the safe collider, which leaves play, options and instructions locked until
	/// the safe is closed, then hides menu items 0, 2 and 3 and shows the safe highlight and the
	/// finished-safe content.
	/// </summary>
	void ShowSafe()
	{
		showSafe = false;
			
		( buttons[ 37 ].collider as Collider ).enabled = true;
		
		menuItemScript[ 0 ].Hide();
		menuItemScript[ 2 ].Hide();
		menuItemScript[ 3 ].Hide();
		( buttons[ 37 ].renderer as Renderer ).enabled = true;
		safeFinished.SetActiveRecursively( true );
	}
	
	/// <summary>
	/// Stores the choice. A value of 0 gives an 800x600 window; any other value goes full screen at
	/// the last entry of Screen.GetResolution. fullScreenBox shows the current state.
	/// </summary>
	void SetFullScreen( int fullScreen )
	{
		PlayerPrefs.SetInt( "fullScreen", fullScreen );
		
		if( fullScreen == 0 )
		{
			fullScreenBox.enabled = false;
			Screen.SetResolution( 800, 600, false ); 
		}
		else
		{
			fullScreenBox.enabled = true;
			Resolution resolution = Screen.GetResolution[ Screen.GetResolution.Length - 1 ];
			Screen.SetResolution( resolution.width, resolution.height, true ); 
		}
	}
	
	Vector2 touchDown;
	Vector2 touchUp;
		
	bool bShopHintsOn = false;
	
	/// <summary>
	/// Shows press feedback only; actions run in ButtonUp. Nothing happens while the game is paused
	/// (timeScale 0). touchDown is recorded for the drag check in ButtonUp.
	/// </summary>
	void ButtonDown(ObserverTouch touch)
	{
		if( Time.timeScale == 0 ) return;
		
		touchDown = Input.mousePosition;
		
		// If the collider is not found in buttons, button stays as play.
		Button button = Button.play;
		
		for( int i = 0; i < buttons.Length; ++i )
		{
			if( touch.TouchCollider == buttons[ i ] )
			{
				button = ( Button )i; 
				break;
			}
		}
		
		// Toggles, arrows, popup buttons and a few others are exempt from the debounce; every
		// other button is ignored while tmpTime is still in the future.
		if( button != Button.soundMusicOff &&
			button != Button.soundMusicOn &&
			button != Button.soundDialoguesOff &&
			button != Button.soundDialoguesOn &&
			button != Button.soundSoundsOff &&
			button != Button.soundSoundsOn &&
			button != Button.chooseLevelRight &&
			button != Button.chooseLevelLeft &&
			button != Button.resetGameNo &&
			button != Button.resetGameYes &&
			button != Button.resetGameOk &&
			button != Button.instructionsRight &&
			button != Button.instructionsLeft &&
			button != Button.giftMenu &&
			button != Button.safeMenu &&
			button != Button.shopHints &&
			button != Button.fullScreen &&
			button != Button.tellFriend )
			
			{
				if( tmpTime > Time.time ) return;
			}
			
			// Buttons in this list get no pressed frame. Every other button must have a non-null
			// animation2D, both here and in ButtonUp.
			if( 
				button != Button.chooseLevel &&
				button != Button.unlockStarter &&
				button != Button.unlockTrainee &&
				button != Button.unlockSpecialist &&
				button != Button.unlockProfessional &&
				button != Button.giftMenu &&
				button != Button.safeMenu &&
				button != Button.shopHints &&
				button != Button.fullScreen &&
				button != Button.tellFriend )
			{
				buttons[ ( int ) button ].animation2D.InitAnimationMesh();
				buttons[ ( int ) button ].animation2D.SetFrame( 1 );
			}
			
			// Highlights the shop button on press unless the shop is already open.
			if( button == Button.shopHints && bShopHintsOn == false )
			{
				(buttons[ 38 ].renderer as Renderer).enabled = true;
			}
			
			// The first tap on the instructions right arrow stops the blink hint.
			if(
				button == Button.instructionsRight && blinkScript.enabled )
			{
				blinkScript.enabled = false;
			}
			
			if( button == Button.tellFriend ) {
				(buttons[ 49 ].renderer as Renderer).enabled = true;
			}
			
			
			// Highlights the gift button and its moreButton label; ButtonUp hides both again.
			if(button == Button.giftMenu)
			{
				( buttons[ 36 ].renderer as Renderer ).enabled = true;
				moreButton[0].enabled = true;
			}	
	}
		
	/// <summary>
	/// Runs the button's action on release, after the drag check and the debounce.
	/// </summary>
	void ButtonUp(ObserverTouch touch)
	{
		if( Time.timeScale == 0 ) return;
		
		touchUp = Input.mousePosition;
		
		Button button = Button.play;
		for( int i = 0; i < buttons.Length; ++i )
		{
			if( touch.TouchCollider == buttons[ i ] )
			{
				button = ( Button )i; 
				break;
			}
		}
		
		// A press that moved further than the drag threshold is cancelled. The pressed frame is
		// reset and the shop highlight removed, and no action runs.
		if( Vector2.Distance( touchUp, touchDown ) > tolerancjaPrzesuniecia )
		{
			touchDown = Vector2.zero;
			touchUp = Vector2.zero;
			
			if( 
				button != Button.chooseLevel &&
				button != Button.unlockStarter &&
				button != Button.unlockTrainee &&
				button != Button.unlockSpecialist &&
				button != Button.unlockProfessional &&
				button != Button.giftMenu &&
				button != Button.safeMenu &&
				button != Button.shopHints &&
				button != Button.fullScreen &&
				button != Button.tellFriend )
			{
				buttons[ ( int ) button ].animation2D.SetFrame( 0 );
			}
			
			if( button == Button.shopHints && bShopHintsOn == false )
			{
				bShopHintsOn = false;
				(buttons[ 38 ].renderer as Renderer).enabled = false;
			}
			
			return;
		}
		
		if( button != Button.soundMusicOff &&
			button != Button.soundMusicOn &&
			button != Button.soundDialoguesOff &&
			button != Button.soundDialoguesOn &&
			button != Button.soundSoundsOff &&
			button != Button.soundSoundsOn &&
			button != Button.chooseLevelRight &&
			button != Button.chooseLevelLeft &&
			button != Button.resetGameNo &&
			button != Button.resetGameYes &&
			button != Button.resetGameOk &&
			button != Button.instructionsRight &&
			button != Button.instructionsLeft &&
			button != Button.giftMenu &&
			button != Button.safeMenu &&
			button != Button.shopHints &&
			button != Button.fullScreen &&
			button != Button.tellFriend )
		{
			// Accepts the tap and opens a 0.55 s lockout: after a release at 10.0 s, the next
			// non-exempt button is accepted only after 10.55 s.
			if( tmpTime > Time.time ) return;
			tmpTime = Time.time + 0.55f;
		}
		
		if( 
			button != Button.chooseLevel &&
			button != Button.unlockStarter &&
			button != Button.unlockTrainee &&
			button != Button.unlockSpecialist &&
			button != Button.unlockProfessional &&
			button != Button.giftMenu &&
			button != Button.safeMenu &&
			button != Button.shopHints &&
			button != Button.fullScreen &&
			button != Button.tellFriend )
		{
			buttons[ ( int ) button ].animation2D.SetFrame( 0 );
		}
			
		
		// Forward navigation plays przyciskWybor and calls RotateGears(true); going back plays
		// przyciskBack and calls RotateGears(false).
		switch( button )
		{
		case Button.play:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			SwitchBoard( Boards.chooseLevel ); 
			rotateScript.RotateGears( true );
			break;
		case Button.options:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			SwitchBoard( Boards.options ); 
			rotateScript.RotateGears( true );
			break;
		case Button.chooseLevelRight:
			chooseLevelScript.Next();
			break;
		case Button.chooseLevelLeft:
			chooseLevelScript.Prev();
			break;
		case Button.chooseLevel:
			// The level-number board opens only when GroupStatus returns true.
			if( chooseLevelScript.GroupStatus() )
			{
				SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
				SwitchBoard( Boards.levelNumber ); 
				chooseLevelScript.PrepareGroupLevel();
				rotateScript.RotateGears( true );
			}
			break;
		case Button.chooseLevelBack:
		case Button.optionsBack:
		case Button.instructionsBack:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
			SwitchBoard( Boards.main );
			rotateScript.RotateGears( false );
			break;
		case Button.levelNumberBack:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
			SwitchBoard( Boards.chooseLevel );
			rotateScript.RotateGears( false );
			break;
		case Button.sound:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			SwitchBoard( Boards.sounds );
			rotateScript.RotateGears( true );
			break;
		case Button.language:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			SwitchBoard( Boards.language );
			rotateScript.RotateGears( true );
			break;
		case Button.credits:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			SwitchBoard( Boards.credits );
			rotateScript.RotateGears( true );
			// Starts the credits scroller and activates only the scroller child for the stored
			// language: 0 English, 1 German, 2 Polish.
			scrollerLinearMoveScript.enabled = true;
			
		    if(PlayerPrefs.GetInt("english") == 1)
		    {
			   scroller.GetChild(1).gameObject.SetActiveRecursively(false);
			   scroller.GetChild(2).gameObject.SetActiveRecursively(false);
			   scroller.GetChild(0).gameObject.SetActiveRecursively(true);
		    }
		    else if(PlayerPrefs.GetInt("german") == 1)
		    {
			   scroller.GetChild(0).gameObject.SetActiveRecursively(false);
			   scroller.GetChild(2).gameObject.SetActiveRecursively(false);
			   scroller.GetChild(1).gameObject.SetActiveRecursively(true);
		    }
		   else if(PlayerPrefs.GetInt("polish") == 1)
		    {
			   scroller.GetChild(0).gameObject.SetActiveRecursively(false);
			   scroller.GetChild(1).gameObject.SetActiveRecursively(false);
			   scroller.GetChild(2).gameObject.SetActiveRecursively(true);
		    }
			
			break;
		case Button.resetGame:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			SwitchBoard( Boards.resetGame );
			rotateScript.RotateGears( true );
			break;
		case Button.soundsBack:
		case Button.languageBack:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
			SwitchBoard( Boards.options );
			rotateScript.RotateGears( false );
			break;
		case Button.creditsBack:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
			SwitchBoard( Boards.options );
			rotateScript.RotateGears( false );
			// Leaving the credits stops the scroller.
			scrollerLinearMoveScript.enabled = false;
			break;
		case Button.resetGameBack:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
			// Leaving the reset board puts the toggle back on No.
			SetResetGame( 0 );
			SwitchBoard( Boards.options );
			rotateScript.RotateGears( false );
			break;
		case Button.soundMusicOn:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskZatwierdzenie);
			SetMusic( 1 );
			break;
		case Button.soundMusicOff:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskZatwierdzenie);
			SetMusic( 0 );
			break;
		case Button.soundSoundsOn:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskZatwierdzenie);
			SetSound( 1 );
			break;
		case Button.soundSoundsOff:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskZatwierdzenie);
			SetSound( 0 );
			break;
		case Button.languageEnglish:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			SetEnglish( 1 );
			break;
		case Button.languageGerman:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			SetGerman( 1 );
			break;
		case Button.languagePolish:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			SetPolish( 1 );
			break;
		// No and Yes only flip the confirmation; the wipe happens on Ok, whose collider
		// SetResetGame enables only after Yes.
		case Button.resetGameNo:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskZatwierdzenie);
			SetResetGame( 0 );
			break;
		case Button.resetGameYes:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskZatwierdzenie);
			SetResetGame( 1 );
			break;
		case Button.resetGameOk:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			// Deletes the progress keys, has chooseLevelScript re-read and redraw the group state,
			// and returns the toggle to No.
			GetResetGame();
			chooseLevelScript.ReadLastActivGroup();
			chooseLevelScript.SetAllToUnavailable();
			chooseLevelScript.SetUnlockGroupLogo();
			SetResetGame( 0 );
			SwitchBoard( Boards.options );
			rotateScript.RotateGears( false );
			break;
		case Button.instructions:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			SwitchBoard( Boards.instructions );
			rotateScript.RotateGears( true );
			break;
		// The unlock buttons act only after the cheat is activated. Each writes 1 to thirteen
		// level keys (l1–l13, l15–l27, l29–l41, l43–l55) and then refreshes the level views.
		case Button.unlockStarter:
			if( cheatAreActivated )
			{
				for( int i = 1; i <= 13; ++i )
					PlayerPrefs.SetInt( "l" + i, 1 ); 
			
				chooseLevelScript.SetAllToUnavailable();
				chooseLevelScript.SetUnlockGroupLogo();
			}
			break;
		case Button.unlockTrainee:
			if( cheatAreActivated )
			{
				for( int i = 15; i <= 27; ++i )
					PlayerPrefs.SetInt( "l" + i, 1 ); 
			
				chooseLevelScript.SetAllToUnavailable();
				chooseLevelScript.SetUnlockGroupLogo();
			}
			break;
			
		case Button.unlockSpecialist:
			if( cheatAreActivated )
			{
				for( int i = 29; i <= 41; ++i )
					PlayerPrefs.SetInt( "l" + i, 1 ); 
			
				chooseLevelScript.SetAllToUnavailable();
				chooseLevelScript.SetUnlockGroupLogo();
			}
			break;
			
		case Button.unlockProfessional:
			if( cheatAreActivated )
			{
				for( int i = 43; i <= 55; ++i )
					PlayerPrefs.SetInt( "l" + i, 1 ); 
			
				chooseLevelScript.SetAllToUnavailable();
				chooseLevelScript.SetUnlockGroupLogo();
			}
			break;
		case Button.instructionsRight:
			instructionsScript.Next();
			break;
		case Button.instructionsLeft:
			instructionsScript.Prev();
			break;
		// Outside the editor, the blocker is set before ChartBoost's more-apps screen is shown,
		// and the next one is cached straight away.
		case Button.giftMenu: 
			if( moreBtnBlocker == false )
			{
				SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
				( buttons[ 36 ].renderer as Renderer ).enabled = false;
				moreButton[0].enabled = false;
				if( !Application.isEditor )
				{
					moreBtnBlocker = true;
					ChartBoostAndroid.showMoreApps();
					ChartBoostAndroid.cacheMoreApps();
				}
			}
			break;
		case Button.safeMenu:
			
			// The safe button's renderer doubles as the open/closed state: hidden means closed, so
			// this tap opens the safe and locks gestures and the main buttons. Which content
			// appears depends on the version and on the stored "gameOver" flag (0 or missing shows
			// the unfinished content).
			if(!( buttons[ 37 ].renderer as Renderer ).enabled ) {
				
				SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
				mouseGest = false;
				menuItemScript[0].Hide();
				menuItemScript[2].Hide();
				menuItemScript[3].Hide();
				( buttons[ ( int )Button.play ].collider as Collider ).enabled = false;
				( buttons[ ( int )Button.options ].collider as Collider ).enabled = false;
				( buttons[ ( int )Button.instructions ].collider as Collider ).enabled = false;
				( buttons[ 37 ].renderer as Renderer ).enabled = true;
				
				if(!FULL_VERSION) 
				{
					safeFreeVersion.SetActiveRecursively( true );
				} else {
					if(PlayerPrefs.GetInt("gameOver", 0) == 0)
					{
						safeUnfinished.SetActiveRecursively( true );
					} 
					else 
					{
						safeFinished.SetActiveRecursively( true );
					}
				}
				
			} 
			else if( ( buttons[ 37 ].renderer as Renderer ).enabled )
			{
				SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
				mouseGest = true;
				poprzedniaPozycja = Vector2.zero;				
				aktualnaPozycja = Vector2.zero;
				menuItemScript[0].Show();
				menuItemScript[2].Show();
				menuItemScript[3].Show();
				( buttons[ ( int )Button.play ].collider as Collider ).enabled = true;
				( buttons[ ( int )Button.options ].collider as Collider ).enabled = true;
				( buttons[ ( int )Button.instructions ].collider as Collider ).enabled = true;
				( buttons[ 37 ].renderer as Renderer ).enabled = false;
				
				if(!FULL_VERSION) 
				{
					safeFreeVersion.SetActiveRecursively( false );
				} else {
					
					if(PlayerPrefs.GetInt("gameOver", 0) == 0)
					{
						safeUnfinished.SetActiveRecursively( false);
					} else {
						safeFinished.SetActiveRecursively( false );
					}
				}
			}
			
			break;
		case Button.shopHints:
			// Opens the hint shop only while button 38's object is active. It locks gestures and
			// the main buttons, hides menu items 0, 1 and 3, and starts the grow animation;
			// FixedUpdate enables the purchase colliders once the panel is fully open.
			if( ( buttons[ 38 ].gameObject as GameObject ).active )
			{
				SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
				mouseGest = false;
				menuItemScript[0].Hide();
				menuItemScript[1].Hide();
				menuItemScript[3].Hide();
				
				( buttons[ ( int )Button.play ].collider as Collider ).enabled = false;
				( buttons[ ( int )Button.options ].collider as Collider ).enabled = false;
				( buttons[ ( int )Button.instructions ].collider as Collider ).enabled = false;
				
				( buttons[ 38 ].renderer as Renderer ).enabled = false;
				
				bScaleShopDown = false;
				bScaleShopUp = true;
				
				bShopHintsOn = true;
			}
			
			break;
		// Starts a store purchase; the hints are credited only when the success handler fires.
		case Button.shopHints25:
			SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
			IABAndroid.purchaseProduct("15hintspack_skylinefreeversion");
			
			break;
		case Button.shopHints50:
			SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
			IABAndroid.purchaseProduct("50hintspack_skylinefreeversion");
			break;
		// giftNo and giftYes close the gift popup in exactly the same way.
		case Button.giftNo:
			SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
			mouseGest = true;
			poprzedniaPozycja = Vector2.zero;				
			aktualnaPozycja = Vector2.zero;
			menuItemScript[1].Show();
			menuItemScript[2].Show();
			menuItemScript[3].Show();
			
			( buttons[ ( int )Button.play ].collider as Collider ).enabled = true;
			( buttons[ ( int )Button.options ].collider as Collider ).enabled = true;
			( buttons[ ( int )Button.instructions ].collider as Collider ).enabled = true;
			
			( buttons[ 36 ].renderer as Renderer ).enabled = false;
			
			gift.SetActiveRecursively(false);
			break;
		case Button.giftYes:
			SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
			mouseGest = true;
			poprzedniaPozycja = Vector2.zero;				
			aktualnaPozycja = Vector2.zero;
			menuItemScript[1].Show();
			menuItemScript[2].Show();
			menuItemScript[3].Show();
			( buttons[ ( int )Button.play ].collider as Collider ).enabled = true;
			( buttons[ ( int )Button.options ].collider as Collider ).enabled = true;
			( buttons[ ( int )Button.instructions ].collider as Collider ).enabled = true;
			
			( buttons[ 36 ].renderer as Renderer ).enabled = false;
			
			gift.SetActiveRecursively(false);
			break;
		// Closes the shop. It restores the menu and gestures, disables the hint-pack and restore
		// colliders, re-enables freeNo and freeYes, and starts the shrink animation.
		case Button.shopHintsBack:
		case Button.freeNo:
		
			SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
			mouseGest = true;
			poprzedniaPozycja = Vector2.zero;				
			aktualnaPozycja = Vector2.zero;
			menuItemScript[0].Show();
			menuItemScript[1].Show();
			menuItemScript[3].Show();
			
			( buttons[ ( int )Button.play ].collider as Collider ).enabled = true;
			( buttons[ ( int )Button.options ].collider as Collider ).enabled = true;
			( buttons[ ( int )Button.instructions ].collider as Collider ).enabled = true;
			
			( buttons[ 38 ].renderer as Renderer ).enabled = false;
			( buttons[ 39 ].collider as Collider ).enabled = false;
			( buttons[ 40 ].collider as Collider ).enabled = false;
			( buttons[ 45 ].collider as Collider ).enabled = true;
			( buttons[ 46 ].collider as Collider ).enabled = true;
			( buttons[ 50 ].collider as Collider ).enabled = false;
			
			bScaleShopUp = false;
			bScaleShopDown = true;
			
			bShopHintsOn = false;
			break;
		// Closes the shop like freeNo, then buys the unlock; in the editor, the success handler is
		// called directly instead.
		case Button.freeYes:
			SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
			mouseGest = true;
			poprzedniaPozycja = Vector2.zero;				
			aktualnaPozycja = Vector2.zero;
			menuItemScript[0].Show();
			menuItemScript[1].Show();
			menuItemScript[3].Show();
			
			( buttons[ ( int )Button.play ].collider as Collider ).enabled = true;
			( buttons[ ( int )Button.options ].collider as Collider ).enabled = true;
			( buttons[ ( int )Button.instructions ].collider as Collider ).enabled = true;
			
			( buttons[ 38 ].renderer as Renderer ).enabled = false;
			( buttons[ 39 ].collider as Collider ).enabled = false;
			( buttons[ 40 ].collider as Collider ).enabled = false;
			( buttons[ 45 ].collider as Collider ).enabled = true;
			( buttons[ 46 ].collider as Collider ).enabled = true;
			( buttons[ 50 ].collider as Collider ).enabled = false;
			
			bScaleShopUp = false;
			bScaleShopDown = true;
			
			bShopHintsOn = false;
			
			if( Application.isEditor )
			{
				HandleIABAndroidManagerpurchaseSucceededEvent("unlock_skylinefreeversion", string.Empty);
			} else {
				IABAndroid.purchaseProduct("unlock_skylinefreeversion");
			}
			break;
		// Closes the shop like freeNo but leaves only restore's collider on, then asks the store
		// to restore earlier transactions.
		case Button.restore:
			SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
			mouseGest = true;
			poprzedniaPozycja = Vector2.zero;				
			aktualnaPozycja = Vector2.zero;
			menuItemScript[0].Show();
			menuItemScript[1].Show();
			menuItemScript[3].Show();
			
			( buttons[ ( int )Button.play ].collider as Collider ).enabled = true;
			( buttons[ ( int )Button.options ].collider as Collider ).enabled = true;
			( buttons[ ( int )Button.instructions ].collider as Collider ).enabled = true;
			
			( buttons[ 38 ].renderer as Renderer ).enabled = false;
			( buttons[ 39 ].collider as Collider ).enabled = false;
			( buttons[ 40 ].collider as Collider ).enabled = false;
			( buttons[ 45 ].collider as Collider ).enabled = false;
			( buttons[ 46 ].collider as Collider ).enabled = false;
			( buttons[ 50 ].collider as Collider ).enabled = true;
			
			bScaleShopUp = false;
			bScaleShopDown = true;
			
			bShopHintsOn = false;
			
			if( Application.isEditor )
			{
				HandleIABAndroidManagerpurchaseSucceededEvent("unlock_skylinefreeversion", string.Empty);
			} else {
				IABAndroid.restoreTransactions();
			}
			break;
		case Button.fullScreen:
			break;
		// Both resume colliders are disabled first, so a second tap cannot start another load. The
		// static fields tell ChooseLevelScript to load the level stored under "saveLevel".
		case Button.resumGameContinue:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
		    ( buttons[ ( int )Button.resumGameContinue ].collider as Collider ).enabled = false;
		    ( buttons[ ( int )Button.resumGameCancel ].collider as Collider ).enabled = false;
		    ChooseLevelScript.activeLoadProgress = true;
			ChooseLevelScript.currentLevel = PlayerPrefs.GetInt ("saveLevel");
			chooseLevelScript.loadLevel.SetActiveRecursively(true);
			break;
		case Button.resumGameCancel:
			SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			( buttons[ ( int )Button.resumGameContinue ].collider as Collider ).enabled = false;
			( buttons[ ( int )Button.resumGameCancel ].collider as Collider ).enabled = false;
			// Cancelling returns to main and turns gestures back on.
			SwitchBoard(Boards.main);
			mouseGest = true;
			rotateScript.RotateGears( true );
			break;
		case Button.tellFriend:
			SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
			(buttons[ 49 ].renderer as Renderer).enabled = false;
			// Opens the email composer in the stored language, with an HTML body (last argument
			// true). If none of the three language keys is 1, nothing opens.
			if( PlayerPrefs.GetInt("english") == 1 )
			{
				EtceteraAndroid.showEmailComposer( string.Empty, "Check out Tom Harlow's Skyline Free.", "Hey! I just played <a href=\"https://play.google.com/store/apps/details?id=com.bluefield.SkylineFree\">Tom Harlow's Skyline Free</a> and thought you should check it out. It's fantastic game from <a href=\"http://www.bluefield.example\">Bluefield Games</a>! Click the link to get it for your device.", true );
			}
			else if( PlayerPrefs.GetInt("german") == 1 )
			{
				EtceteraAndroid.showEmailComposer( string.Empty, "Spiele Tom Harlow's Skyline Free.", "Hey! Ich habe gerade <a href=\"https://play.google.com/store/apps/details?id=com.bluefield.SkylineFree\">Tom Harlow's Skyline Free</a> gespielt und finde du solltes es auf jeden Fall auch mal spielen. Es ist ein fantastisches Spiel von <a href=\"http://www.bluefield.example\">Bluefield Games</a>! Klicke auf den Link und hole es dir auf dein Phone.", true );
			}
			else if( PlayerPrefs.GetInt("polish") == 1 )
			{
				EtceteraAndroid.showEmailComposer( string.Empty, "Zagraj w Tom Harlow's Skyline Free.", "Hej! Gram w <a href=\"https://play.google.com/store/apps/details?id=com.bluefield.SkylineFree\">Tom Harlow's Skyline Free</a> od <a href=\"http://www.bluefield.example\">Bluefield Games</a>.  To naprawd&#281 &#347wietna gra i s&#261dz&#281, &#380e musisz w ni&#261 koniecznie zagra&#263! Kliknij na powy&#380szy link i &#347ci&#261gnij j&#261 na swoje urz&#261dzenie. Naprawd&#281 nie po&#380a&#322ujesz!", true );
			}
		break;
		}
	}
	
	/// <summary>
	/// Called after a hint-pack purchase. It closes the shop like shopHintsBack but also re-enables
	/// restore's collider.
	/// </summary>
	void HideShop() {
		SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
		mouseGest = true;
		
		bShopHintsOn = false;
		
		poprzedniaPozycja = Vector2.zero;				
		aktualnaPozycja = Vector2.zero;
		menuItemScript[0].Show();
		menuItemScript[1].Show();
		menuItemScript[3].Show();
		
		( buttons[ ( int )Button.play ].collider as Collider ).enabled = true;
		( buttons[ ( int )Button.options ].collider as Collider ).enabled = true;
		( buttons[ ( int )Button.instructions ].collider as Collider ).enabled = true;
		
		( buttons[ 38 ].renderer as Renderer ).enabled = false;
		( buttons[ 39 ].collider as Collider ).enabled = false;
		( buttons[ 40 ].collider as Collider ).enabled = false;
		( buttons[ 45 ].collider as Collider ).enabled = true;
		( buttons[ 46 ].collider as Collider ).enabled = true;
		( buttons[ 50 ].collider as Collider ).enabled = true;
		
		bScaleShopUp = false;
		bScaleShopDown = true;
	}
	
	/// <summary>
	/// With reset 1, Yes (26) shows pressed and is disabled, No (25) is enabled and Ok (27) is
	/// enabled. Any other value gives the reverse, with Ok disabled. InitAnimationMesh runs first
	/// so that SetFrame has a mesh to work on.
	/// </summary>
	void SetResetGame( int reset )
	{
		buttons[ 26 ].animation2D.InitAnimationMesh();
		buttons[ 25 ].animation2D.InitAnimationMesh();
		
		if( reset == 1 )
		{
			resetSettings[ 0 ].enabled = true;
			resetSettings[ 1 ].enabled = false;
			( buttons[ 27 ].collider as Collider ).enabled = true;
			buttons[ 26 ].animation2D.SetFrame( 1 );
		    ( buttons[ 26 ].collider as Collider ).enabled = false;
			buttons[ 25 ].animation2D.SetFrame( 0 );
		    ( buttons[ 25 ].collider as Collider ).enabled = true;
		}
		else
		{
			resetSettings[ 1 ].enabled = true;
			resetSettings[ 0 ].enabled = false;
			( buttons[ 27 ].collider as Collider ).enabled = false;
			buttons[ 25 ].animation2D.SetFrame( 1 );
		    ( buttons[ 25 ].collider as Collider ).enabled = false;
			buttons[ 26 ].animation2D.SetFrame( 0 );
		    ( buttons[ 26 ].collider as Collider ).enabled = true;
		}
	}
	
	/// <summary>
	/// Deletes the stored progress: group0–group3, the three named group keys, level keys l1–l55,
	/// the per-group keys 1–4 and three flags. Settings such as language and sound are kept.
	/// </summary>
	void GetResetGame()
	{
		for( int i = 0; i < 4; ++i )
		{
			PlayerPrefs.DeleteKey( "group" + i );
		}
		
		PlayerPrefs.DeleteKey( "Trainee" );
		PlayerPrefs.DeleteKey( "Specialist" );
		PlayerPrefs.DeleteKey( "Professional" );
		
		for( int i = 1; i < 56; ++i )
		{
			PlayerPrefs.DeleteKey( "l" + i );
		}
		
		for( int i = 1; i < 5; ++i )
		{
			PlayerPrefs.DeleteKey( "showGroup" + i );
			PlayerPrefs.DeleteKey( "playAnim" + i );
			PlayerPrefs.DeleteKey( "lightLogo" + i );
		}
		
		PlayerPrefs.DeleteKey( "helpHintsLock" ); 
		PlayerPrefs.DeleteKey( "firstGame" );
		PlayerPrefs.DeleteKey( "showFreePopUp" );
	}
	
	void SetSounds( int music, int sound )
	{
		SetMusic( music );
		SetSound( sound );
	}
	
	/// <summary>
	/// A value of 1 turns music on: button 17 shows pressed and is disabled, and 16 becomes
	/// tappable. Any other value is treated as off, and the reverse applies. The value is stored
	/// before SfxScript.SetMusic is called.
	/// </summary>
	void SetMusic( int val )
	{
		if( val == 1 )
		{
  		  	soundSettings[ 0 ].enabled = true;

			buttons[ 17 ].animation2D.SetFrame( 1 );
		    ( buttons[ 17 ].collider as Collider ).enabled = false;
			soundSettings[ 1 ].enabled = false;
			buttons[ 16 ].animation2D.SetFrame( 0 );
		    ( buttons[ 16 ].collider as Collider ).enabled = true;
		}
		else
		{
			soundSettings[ 0 ].enabled = false;

			buttons[ 17 ].animation2D.SetFrame( 0 );
		    ( buttons[ 17 ].collider as Collider ).enabled = true;
			soundSettings[ 1 ].enabled = true;
			buttons[ 16 ].animation2D.SetFrame( 1 );
		    ( buttons[ 16 ].collider as Collider ).enabled = false;
		}
		
		PlayerPrefs.SetInt( "music", val );
		SfxScript.Instance.SetMusic();
	}
	
	/// <summary>
	/// Works like SetMusic, using soundSettings 4/5 and buttons 21 (on) and 20 (off), then calls
	/// SfxScript.SetSound after storing the value.
	/// </summary>
	void SetSound( int val )
	{
		if( val == 1 )
		{
  		  	soundSettings[ 4 ].enabled = true;

			buttons[ 21 ].animation2D.SetFrame( 1 );
		    ( buttons[ 21 ].collider as Collider ).enabled = false;
			soundSettings[ 5 ].enabled = false;
			buttons[ 20 ].animation2D.SetFrame( 0 );
		    ( buttons[ 20 ].collider as Collider ).enabled = true;
		}
		else
		{
			soundSettings[ 4 ].enabled = false;

			buttons[ 21 ].animation2D.SetFrame( 0 );
		    ( buttons[ 21 ].collider as Collider ).enabled = true;
			soundSettings[ 5 ].enabled = true;
			buttons[ 20 ].animation2D.SetFrame( 1 );
		    ( buttons[ 20 ].collider as Collider ).enabled = false;
 		}

		PlayerPrefs.SetInt( "sound", val );
		SfxScript.Instance.SetSound();
	}
	
	/// <summary>
	/// The setters run in English, German, Polish order, and each one does nothing unless its value
	/// is 1.
	/// </summary>
	void SetLanguage( int english, int german, int polish )
	{
		SetEnglish( english );
		SetGerman( german );
		SetPolish( polish );
	}
	
	/// <summary>
	/// English takes priority over German; when neither is 1, the Polish label is shown, even if
	/// all three values are 0.
	/// </summary>
	void setMoreLang( int english, int german, int polish )
	{
		if( english == 1 )
		{
			moreLang[0].enabled = true;
			moreLang[1].enabled = false;
			moreLang[2].enabled = false;
		}
		else if( german == 1 )
		{
			moreLang[0].enabled = false;
			moreLang[1].enabled = true;
			moreLang[2].enabled = false;
		}
		else
		{
			moreLang[0].enabled = false;
			moreLang[1].enabled = false;
			moreLang[2].enabled = true;
		}
	}

	/// <summary>
	/// Only val 1 has an effect. The English button shows pressed and is disabled, and the other
	/// two are re-enabled. Every language renderer set is swapped, and the keys are stored so that
	/// exactly one is 1. The loop uses languageEnglish.Length for all three arrays, so they must be
	/// the same length.
	/// </summary>
	void SetEnglish( int val )
	{
		if( val == 1 )
		{
		 	buttons[ 22 ].animation2D.InitAnimationMesh();
			buttons[ 22 ].animation2D.SetFrame( 1 );
		    ( buttons[ 22 ].collider as Collider ).enabled = false;
			for( int i = 0; i < languageEnglish.Length; ++i )
			{
				languageGerman[ i ].enabled = false;
				languagePolish[ i ].enabled = false;
				languageEnglish[ i ].enabled = true;
			}
			
			buttons[ 23 ].animation2D.SetFrame( 0 );
		    ( buttons[ 23 ].collider as Collider ).enabled = true;
			buttons[ 24 ].animation2D.SetFrame( 0 );
		    ( buttons[ 24 ].collider as Collider ).enabled = true;
			
			PlayerPrefs.SetInt( "english", val );
			PlayerPrefs.SetInt( "german", 0 );
			PlayerPrefs.SetInt( "polish", 0 );
			
			setMoreLang( 1, 0, 0 );
			
			return;
		}
		
	}
	
	/// <summary>
	/// Mirrors SetEnglish for German: button 23 pressed, 22 and 24 enabled.
	/// </summary>
	void SetGerman( int val )
	{
		if( val == 1 )
		{
		 	buttons[ 23 ].animation2D.InitAnimationMesh();
			buttons[ 23 ].animation2D.SetFrame( 1 );
		    ( buttons[ 23 ].collider as Collider ).enabled = false;
			for( int i = 0; i < languageEnglish.Length; ++i )
			{
				languageEnglish[ i ].enabled = false;
				languagePolish[ i ].enabled = false;
				languageGerman[ i ].enabled = true;
			}
			
			buttons[ 22 ].animation2D.SetFrame( 0 );
		    ( buttons[ 22 ].collider as Collider ).enabled = true;
			buttons[ 24 ].animation2D.SetFrame( 0 );
		    ( buttons[ 24 ].collider as Collider ).enabled = true;
			
			PlayerPrefs.SetInt( "german", val );
			PlayerPrefs.SetInt( "english", 0 );
			PlayerPrefs.SetInt( "polish", 0 );
			
			setMoreLang( 0, 1, 0 );
			
			return;
		}
	}
	
	/// <summary>
	/// Mirrors SetEnglish for Polish: button 24 pressed, 22 and 23 enabled.
	/// </summary>
	void SetPolish( int val )
	{
		if( val == 1 )
		{
		 	buttons[ 24 ].animation2D.InitAnimationMesh();
			buttons[ 24 ].animation2D.SetFrame( 1 );
		    ( buttons[ 24 ].collider as Collider ).enabled = false;
			for( int i = 0; i < languageEnglish.Length; ++i )
			{
				languageGerman[ i ].enabled = false;
				languageEnglish[ i ].enabled = false;
				languagePolish[ i ].enabled = true;
			}
			
			buttons[ 22 ].animation2D.SetFrame( 0 );
		    ( buttons[ 22 ].collider as Collider ).enabled = true;
			buttons[ 23 ].animation2D.SetFrame( 0 );
		    ( buttons[ 23 ].collider as Collider ).enabled = true;
			
			PlayerPrefs.SetInt( "polish", val );
			PlayerPrefs.SetInt( "english", 0 );
			PlayerPrefs.SetInt( "german", 0 );
			
			setMoreLang( 0, 0, 1 );
			
			return;
		}
	}
	
	void SwitchBoard( Boards board ) 
	{
		// Only at an aspect ratio of exactly 3:2 (for example 960x640) does the instructions board
		// zoom. Leaving it starts the zoom-out and entering it starts the zoom-in, each cancelling
		// the other; Update performs the animation.
		if( ( ( float )( Screen.width ) / ( float ) ( Screen.height ) ) == 1.5f )
		{ 
			if( currentBoard == Boards.instructions )
			{
				if( zoomInInstr )
				{
					zoomInInstr = false;
				}
			
				zoomOutInstr = true;
			}
			else if( board == Boards.instructions )
			{
				if( zoomOutInstr )
				{
					zoomOutInstr = false;
				}
				
				zoomInInstr = true;
			}
		}
		
		// A pending ShowSafe is cancelled when the board being left is not main.
		if( currentBoard != Boards.main ) CancelInvoke( "ShowSafe" );
		
		// Index 0 is never toggled. The target board is activated, and every other board is
		// deactivated except the one being left, which stays active so it remains visible while
		// the menu slides away.
		for( int i = 1; i < boardsMenu.Length; ++i )
		{
			if( i == ( int )board )
			{
				boardsMenu[ i ].SetActiveRecursively( true );
			}
			else
			if( i != ( int ) currentBoard ) 
			{
				boardsMenu[ i ].SetActiveRecursively( false );
			}
		}
	
		currentBoard = board;
		
		// Main shows all four menu items, with the hints-shop item marked to appear late; every
		// other board hides them all.
		if( currentBoard == Boards.main )
		{
			menuItemScript[ 0 ].Show();
			menuItemScript[ 1 ].Show();
			menuItemScript[ 2 ].delayHintsShop = true;
			menuItemScript[ 2 ].Show();
			menuItemScript[ 3 ].Show();
		}
		else
		{
			foreach( MenuItemScript m in menuItemScript ) m.Hide(); 
		}
		
		// The instructions always start on the first page, with only the right arrow visible.
		if( currentBoard == Boards.instructions )
		{
			instructionsScript.currentInstruction = 0;
			instructionsScript.leftArrow.renderer.enabled = false;
			instructionsScript.rightArrow.renderer.enabled = true;
		}
	}
	
	bool cheatDown = false;
	/// <summary>
	/// Only the full version can start the cheat, and only while it is not yet active.
	/// </summary>
	void CheatDown(ObserverTouch touch)
	{
		if( cheatAreActivated ) return;
		
		if( !FULL_VERSION ) return;
		
		cheatDown = true;
		StartCoroutine( "CheatCor" );
	}
	
	void CheatUp(ObserverTouch touch)
	{
		if( cheatAreActivated ) return;
		
		if( !FULL_VERSION ) return;
		
		cheatDown = false;
	}
	
	/// <summary>
	/// Checks every frame for five seconds. Releasing the activator (CheatUp clears cheatDown) ends
	/// the coroutine without effect. If the hold lasts the full time, a sound plays, the static
	/// flag is set and the cheat object is shown.
	/// </summary>
	IEnumerator CheatCor()
	{
		float corStart = Time.time;
		
		do
		{
			if( !cheatDown ) yield break;
			yield return 0;
		}
		while( Time.time < corStart + 5 );
		
		SfxScript.Instance.PlaySound(SfxScript.Clips.poprawneUlozenie);
		cheatAreActivated = true;
		cheat.SetActiveRecursively( true );
	}
	
	/// <summary>
	/// If a save exists, the resume board is activated and the menu is placed directly at that
	/// board's target (y 96), so no slide plays. Gestures are turned off and all four menu items
	/// are parked at their hidden positions.
	/// </summary>
	public void PrepareToLoadProgress() // jeżeli istnieje, to podświetla guzik continue
	{
		if(PlayerPrefs.GetInt("saveAvailable", 0) == 1)
		{
			
			boardsMenu[9].SetActiveRecursively(true);
			menu.position = new Vector3(0, 96, -15);
			currentBoard = Boards.resumGame;
			mouseGest = false;
			menuItemScript[0].transform.localPosition = menuItemScript[0].hidePos;
			menuItemScript[1].transform.localPosition = menuItemScript[1].hidePos;
			menuItemScript[2].transform.localPosition = menuItemScript[2].hidePos;
			menuItemScript[3].transform.localPosition = menuItemScript[3].hidePos;
		}
	}
	
	void FixedUpdate()
	{
		// Each step covers a fraction smoothDeltaTime * speed of the remaining distance; for
		// example, speed 5 with 0.02 s steps moves 10% closer. Once within 0.05, the menu snaps to
		// the target.
		if( Vector3.Distance( menu.position,targetMenuPos[ ( int ) currentBoard ] ) > 0.05f )
		{
		    menu.position = Vector3.Lerp
		    ( 
		        menu.position, 
		        targetMenuPos[ ( int ) currentBoard ], 
		        Time.smoothDeltaTime * speed 
		    );
		}
		else
		{
			menu.position = targetMenuPos[ ( int )currentBoard ];
		}
		
		if( bScaleShopUp )
		{
			// The panel grows until its y scale reaches 1, then the purchase colliders are
			// enabled: freeNo, freeYes and restore in the free version, or the two hint packs in
			// the full version.
			if( shopJoint.transform.localScale.y < 1 )
			{
				shopJoint.transform.localScale = Vector3.Lerp( shopJoint.transform.localScale, shopScaleUp, Time.smoothDeltaTime * 10 );
				buttons[ 43 ].transform.localPosition = Vector3.Lerp( buttons[ 43 ].transform.localPosition, shopHintsBackShowPos, Time.smoothDeltaTime * 10 );
			}
			else
			{
				bScaleShopUp = false;
				
				if( !FULL_VERSION )
				{
					( buttons[ 45 ].collider as Collider ).enabled = true;
					( buttons[ 46 ].collider as Collider ).enabled = true;
					( buttons[ 50 ].collider as Collider ).enabled = true;
				}
				else
				{
					( buttons[ 39 ].collider as Collider ).enabled = true;
					( buttons[ 40 ].collider as Collider ).enabled = true;
				}
			}
		}
		
		if( bScaleShopDown )
		{
			// The panel shrinks until its y scale drops to 0.05, and the back button slides to its
			// hidden position.
			if( shopJoint.transform.localScale.y > 0.05f )
			{
				shopJoint.transform.localScale = Vector3.Lerp( shopJoint.transform.localScale, shopScaleDown, Time.smoothDeltaTime * 10 );
				buttons[ 43 ].transform.localPosition = Vector3.Lerp( buttons[ 43 ].transform.localPosition, shopHintsBackHidePos, Time.smoothDeltaTime * 10 );
			}
			else
			{
				bScaleShopDown = false;
			}
		}
	}
	
	/// <summary>
	/// Closes the gift popup the same way giftNo does, but only while the gift highlight is
	/// visible.
	/// </summary>
	void FinishedChart() {
		
		if((buttons[ 36 ].renderer as Renderer).enabled) {
						
			SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
			mouseGest = true;
			poprzedniaPozycja = Vector2.zero;				
			aktualnaPozycja = Vector2.zero;
			menuItemScript[1].Show();
			menuItemScript[2].Show();
			menuItemScript[3].Show();
			( buttons[ ( int )Button.play ].collider as Collider ).enabled = true;
			( buttons[ ( int )Button.options ].collider as Collider ).enabled = true;
			( buttons[ ( int )Button.instructions ].collider as Collider ).enabled = true;
			( buttons[ 36 ].renderer as Renderer ).enabled = false;
			
			gift.SetActiveRecursively(false);
		}
		
	}
	
	bool zoomInInstr = false;
	bool zoomOutInstr = false;
	/// <summary>
	/// Instruction board scales used by the 3:2 zoom animation in Update.
	/// </summary>
	Vector3 zoomScaleIn = new Vector3( 1.56f, 1.56f, 1.0f );
	Vector3 zoomScaleOut = new Vector3( 1.18f, 1.18f, 1.0f );
	
	public Transform instructionsTrans = null;
	/// <summary>
	/// Paused frames are skipped entirely, including the zoom, swipes and the Escape prompt.
	/// </summary>
	void Update()
	{
		if( Time.timeScale == 0 ) return;
		
		if( zoomInInstr )
		{
			instructionsTrans.localScale = Vector3.Lerp( instructionsTrans.localScale, zoomScaleIn, Time.smoothDeltaTime * 4 );
		
			// The lerp only approaches the target, so it snaps to the target once within 0.002 and
			// stops.
			if( Vector3.Distance( instructionsTrans.localScale, zoomScaleIn ) < 0.002f )
			{
				instructionsTrans.localScale = zoomScaleIn;
				zoomInInstr = false;
			}
		}
		
		if( zoomOutInstr )
		{
			instructionsTrans.localScale = Vector3.Lerp( instructionsTrans.localScale, zoomScaleOut, Time.smoothDeltaTime * 4 );
		
			if( Vector3.Distance( instructionsTrans.localScale, zoomScaleOut ) < 0.002f )
			{
				instructionsTrans.localScale = zoomScaleOut;
				zoomOutInstr = false;
			}
		}
		
		// Swipes are read from mouse down and mouse up, which on a touch screen follow the single
		// allowed touch.
		if( Input.GetMouseButtonDown( 0 ) && mouseGest )
		{
			poprzedniaPozycja = Input.mousePosition;			
		}
		else
		if( Input.GetMouseButtonUp( 0 ) && mouseGest )
		{
			aktualnaPozycja = Input.mousePosition;
			
			// Unity's screen y grows upward, so a negative deltaY means the pointer moved up.
			float deltaX = poprzedniaPozycja.x - aktualnaPozycja.x;
			float deltaY = poprzedniaPozycja.y - aktualnaPozycja.y;
			
			// Upward swipe: it must travel more than wektorPionowy, with |deltaX| under |deltaY| /
			// 1.5. For example, deltaY -150 allows deltaX between -100 and 100. It steps back one
			// board level.
			if( deltaY < -wektorPionowy )
			{
				if( deltaX > ( deltaY / 1.5f ) 	&& deltaX < ( -deltaY / 1.5f ) )
				{
					if( currentBoard == Boards.chooseLevel ||
						currentBoard == Boards.options ||
						currentBoard == Boards.instructions )
					{
						tmpTime = Time.time + 0.55f;
						rotateScript.RotateGears( false );
						SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
						SwitchBoard( Boards.main );
					}
					else if( currentBoard == Boards.levelNumber )
					{
						tmpTime = Time.time + 0.55f;
						rotateScript.RotateGears( false );
						SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
						SwitchBoard( Boards.chooseLevel );
					}
					else if( currentBoard == Boards.sounds ||
							 currentBoard == Boards.language )
					{
						tmpTime = Time.time + 0.55f;
						rotateScript.RotateGears( false );
						SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
						SwitchBoard( Boards.options );
					}
					else if( currentBoard == Boards.credits )
					{
						tmpTime = Time.time + 0.55f;
						rotateScript.RotateGears( false );
						SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
						SwitchBoard ( Boards.options );
						scrollerLinearMoveScript.enabled = false;
					}
					else if( currentBoard == Boards.resetGame )
					{
						tmpTime = Time.time + 0.55f;
						SetResetGame( 0 );
						rotateScript.RotateGears( false );
						SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
						SwitchBoard( Boards.options );
					}
				}
				
				
			}
			else
			if( deltaY > wektorPionowy )
			{
				
				// Downward swipe, under the same angle rule, moves forward: main to chooseLevel,
				// or chooseLevel to levelNumber when GroupStatus allows.
				if( deltaX > ( -deltaY / 1.5f ) 	&& deltaX < ( deltaY / 1.5f ) )
				{
					
					if( currentBoard == Boards.main )
					{
						tmpTime = Time.time + 0.55f;
						SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
						SwitchBoard( Boards.chooseLevel );
						rotateScript.RotateGears( true );
					}
					else if( currentBoard == Boards.chooseLevel )
					{
						if( chooseLevelScript.GroupStatus() )
						{
							tmpTime = Time.time + 0.55f;
							SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
							SwitchBoard( Boards.levelNumber ); 
							chooseLevelScript.PrepareGroupLevel();
							rotateScript.RotateGears( true );
						}							
					}

				}
			}
			
			// Horizontal swipe rule: |deltaY| must be under |deltaX| / 1.5, which can never hold
			// together with the vertical rule, so one release cannot trigger both. Moving right
			// (negative deltaX) calls Prev; moving left calls Next.
			if( currentBoard == Boards.chooseLevel )
			{
				if( deltaX < -wektorPoziomy )
				{
					if( deltaY > ( deltaX / 1.5f ) 	&& deltaY < ( -deltaX / 1.5f ) )
					{
						tmpTime = Time.time + 0.55f;
						chooseLevelScript.Prev();	
					}
				}
				else
				if( deltaX > wektorPoziomy )
				{
				
					if( deltaY > ( -deltaX / 1.5f ) 	&& deltaY < ( deltaX / 1.5f ) )
					{
						tmpTime = Time.time + 0.55f;
						chooseLevelScript.Next();	
					}
				}
			}
			
			if( currentBoard == Boards.instructions )
			{
				if( deltaX < -wektorPoziomy )
				{
					if( deltaY > ( deltaX / 1.5f ) 	&& deltaY < ( -deltaX / 1.5f ) )
					{
						tmpTime = Time.time + 0.55f;
						instructionsScript.Prev();	
					}
				}
				else
				if( deltaX > wektorPoziomy )
				{
				
					if( deltaY > ( -deltaX / 1.5f ) 	&& deltaY < ( deltaX / 1.5f ) )
					{
						tmpTime = Time.time + 0.55f;
						instructionsScript.Next();	
					}
				}
			} 
			
			// Cleared after each release, so the next swipe starts fresh.
			poprzedniaPozycja = Vector2.zero;				
			aktualnaPozycja = Vector2.zero;
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Removing before adding keeps exactly one subscription for each handler, however many
			// times Escape is pressed.
			EtceteraAndroidManager.alertButtonClickedEvent -= HandleEtceteraAndroidManageralertButtonClickedEvent;
			EtceteraAndroidManager.alertCancelledEvent -= HandleEtceteraAndroidManageralertCancelledEvent;
			EtceteraAndroidManager.alertButtonClickedEvent += HandleEtceteraAndroidManageralertButtonClickedEvent;
			EtceteraAndroidManager.alertCancelledEvent += HandleEtceteraAndroidManageralertCancelledEvent;
			
			if(PlayerPrefs.GetInt("polish") == 1) 
			{
				EtceteraAndroid.showAlert( string.Empty, "Czy chcesz opuścić grę?", "Tak", "Nie" ); 
				
			} else if(PlayerPrefs.GetInt("german") == 1) 
			{
				EtceteraAndroid.showAlert( string.Empty, "Willst du das Spiel wirklich verlassen?", "Ja", "Nein" ); 
				
			} else {
				
				EtceteraAndroid.showAlert( string.Empty, " Do you really want to quit the game?", "Yes", "No" ); 
				
			}
		}
	}
	
	/// <summary>
	/// A dismissed alert removes both handlers, so a later alert starts without stale
	/// subscriptions.
	/// </summary>
	void HandleEtceteraAndroidManageralertCancelledEvent ()
	{
		EtceteraAndroidManager.alertCancelledEvent -= HandleEtceteraAndroidManageralertCancelledEvent;
		EtceteraAndroidManager.alertButtonClickedEvent -= HandleEtceteraAndroidManageralertButtonClickedEvent;
	}

	void HandleEtceteraAndroidManageralertButtonClickedEvent (string obj)
	{
		EtceteraAndroidManager.alertCancelledEvent -= HandleEtceteraAndroidManageralertCancelledEvent;
		EtceteraAndroidManager.alertButtonClickedEvent -= HandleEtceteraAndroidManageralertButtonClickedEvent;
		
		// Quits only when the pressed button's text contains one of the three confirm labels; none
		// of the decline labels contain them.
		if( obj.Contains("Tak") || obj.Contains("Yes") || obj.Contains("Ja") ) 
		{
			Application.Quit();
		}
	} 
}
