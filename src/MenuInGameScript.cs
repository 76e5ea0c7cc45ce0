/*
 * Runs the in-game menu: it slides one menu transform between four board positions, turns taps on
 * an array of touch colliders into game, level-select, instruction, shop and pop-up actions, and
 * reads swipe gestures on the non-game boards. Each Button value doubles as an index into buttons,
 * so the inspector array order must match the enum. ButtonDown and ButtonUp share touchDown and
 * tmpTime: a release too far from its press is dropped, and most buttons lock for 0.55 s after a
 * handled release. Handlers only set flags, and FixedUpdate animates from them the shop panel
 * scale, the next-level button slide and the secret-code fade. PlayAnim, PlayNextLevel and
 * PlayNextAvailableLevel pick the next level from PlayerPrefs progress across four groups of 14
 * levels, while purchases and the quit dialog come back through plugin events.
 */
using UnityEngine;

public class MenuInGameScript : MonoBehaviour {
	
	/// <summary>
	/// The integer value of each entry is the position of its collider in buttons; touch handlers
	/// cast the found array index to this enum, so inserting or reordering values without matching
	/// the array remaps every button.
	/// </summary>
	public enum Button{
		dalej,
		nextLevel,
		levelSelect,
		mainMenu,
		chooseLevelRight,
		chooseLevelLeft,
		chooseLevel,
		chooseLevelBack	,
		levelNumberBack,
		popUpNextLevel,
		gamePokazujNawigacyjne,
		unlockStarter,
		unlockTrainee,
		unlockSpecialist,
		unlockProfessional,
		noHintsContinue,
		helpHintsLock,
		helpHintsYes,
		helpHintsNo,
		shopHints,
		shopHints25,
		shopHints50,
		popUpOk,
		instructionsBack,
		instructionsRight,
		instructionsLeft,
		cheat,
		specialPokazujNawigacyjne,
		freeNo,
		freeYes
	}
	/// <summary>
	/// The integer value indexes targetMenuPos, so game, main, chooseLevel and levelNumber sit at
	/// menu heights 32, 0, -32 and -64.
	/// </summary>
	public enum Boards{
		game,
		main,
		chooseLevel,
		levelNumber
	}
	/// <summary>
	/// Copied from MenuScript.FV in Awake; when false, Start switches to the free-version shop and
	/// level layout and PlayNextLevel cycles through only 12 levels.
	/// </summary>
	public bool FULL_VERSION;
	public BlinkScript blinkScript;
	public Transform[] segmentyAnim;
	public Animation2D okienkaPoziomow;
	public GameObject[] textForFullVersion, textForFreeVersion; 
	public GameObject shopBgFullVersion , shopBgFreeVersion;
	public GameObject shopJoint;
	public GameObject nextLevelButton;
	public SpriteText[] secretCode;
	public SpriteText ujm;
	public Material ujmMat;
	
	public Renderer nextLevelChildRend;
	
	public float speed;
	/// <summary>
	/// bClickNavi and bClickSpecialNavi record whether the normal or special navigation bar is
	/// currently shown, so the next tap on its toggle button knows which way to flip;
	/// bNextLevelShow and bNextLevelHide start the FixedUpdate slide of the next-level button and
	/// are never both set by the shown code.
	/// </summary>
	public bool bClickNavi , bClickSpecialNavi , bNextLevelShow , bNextLevelHide;
	public Renderer[] groupLogoTryby;
	public Renderer[] languageEnglish;
	public Renderer[] languageGerman;
	public Renderer[] languagePolish;
	public Transform trybyParent;
	public Animation tryby1;
	public Animation tryby2;
	public Animation tryby3;
	public Animation tryby4;
	public GameObject groupLogo;
	public GameObject tarcza;
	public Material tarczaMat;
	public ObserverCollider[] buttons;
	public GameObject nextLevel;
	public Transform menu;
	public Boards currentBoard;
	public ChooseLevelScript chooseLevelScript;
	public PopUpScript popUpScript;
	public GameScript gameScript;
	public ResetAnimScript resetAnimScript;
	public NoHintsScript noHintsScript;
	public CameraScript cameraScript;
	public InstructionsScript instructionsScript;
	public NavigationButtonPosScript navigationButtonPosScript;
	/// <summary>
	/// One world position per Boards value, filled in Start; FixedUpdate moves menu toward the
	/// entry for currentBoard.
	/// </summary>
	private Vector3[] targetMenuPos;
	/// <summary>
	/// Earliest Time.time at which a locked button may act again; a handled release or a recognised
	/// swipe pushes it 0.55 s ahead.
	/// </summary>
	public float tmpTime;
	
	/// <summary>
	/// Largest allowed finger drift, in pixels, between press and release of a button; on a screen
	/// 1280 px tall it is 1280/16 = 80 px.
	/// </summary>
	private float tolerancjaPrzesuniecia=Screen.height/16f;
	private Vector2 touchDown;
	private Vector2 touchUp;
	/// <summary>
	/// Start and end points of a swipe, read on mouse down and up in Update and reset to zero after
	/// every release.
	/// </summary>
	private Vector2 poprzedniaPozycja=Vector2.zero;
	private Vector2 aktualnaPozycja = Vector2.zero;
	/// <summary>
	/// Minimum vertical and horizontal swipe lengths in pixels, set from the screen size in Start.
	/// </summary>
	private float wektorPionowy;
	private float wektorPoziomy;
	
	/// <summary>
	/// Animation and state flags consumed by FixedUpdate and Update; bGoToMenu is raised only when
	/// the secret-code fade completes.
	/// </summary>
	private bool bScaleShopUp ,bScaleShopDown , bTransSecretCode , bGoToMenu;
	
	private Vector3 shopScaleUp, shopScaleDown , nextLevelShowPos , nextLevelHidePos , tmp;
	/// <summary>
	/// Fade target for the ujm material: same colour, alpha 1.
	/// </summary>
	private Color ujmToColor;
	private bool bShopHintsOn;
	
	/// <summary>
	/// Enables the logos of groups that are already available and turns on exactly one language's
	/// renderers, picked by the first of the english, german and polish PlayerPrefs flags set to 1;
	/// with none set, the renderers keep their inspector state. The three language arrays are
	/// indexed together in each loop, so they need equal lengths.
	/// </summary>
	void Awake(){
		   FULL_VERSION=MenuScript.FV;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			EnableAvailableGroupLogo();
			tarczaMat=tarcza.renderer.material;
		
			if (PlayerPrefs.GetInt("english") == 1)
			{
				for(int i=0 ; i<languageEnglish.Length ; i++)
				{
					languageGerman[i].enabled = false;
					languagePolish[i].enabled = false;
					languageEnglish[i].enabled = true;
				}
			}
			else if (PlayerPrefs.GetInt("german") == 1)
			{
				for(int i=0 ; i<languageGerman.Length ; i++)
				{
					languageEnglish[i].enabled = false;
					languagePolish[i].enabled = false;
					languageGerman[i].enabled = true;
				}
			}
			else if (PlayerPrefs.GetInt("polish") == 1)
			{
				for(int i=0 ; i<languagePolish.Length ; i++)
				{
					languageGerman[i].enabled = false;
					languageEnglish[i].enabled = false;
					languagePolish[i].enabled = true;
				}
			}
	}
	private void HandleIABAndroidManagerpurchaseFailedEvent (string requestedObject, string responsePayload)
	{
	}
	
	/// <summary>
	/// Called by the billing plugin when a purchase completes. The two hint products add 15 or 50
	/// to the stored hintCounterLimit (0 if the key is missing), refresh the hint display and close
	/// the shop; the unlock product marks the game bought, resets progress and activates loadLevel.
	/// Any other product id is ignored.
	/// </summary>
	private void HandleIABAndroidManagerpurchaseSucceededEvent (string requestedObject, string responsePayload)
	{
		if(requestedObject=="15hintspack_skylinefreeversion")
		{
				int hintCounterLimit = PlayerPrefs.GetInt("hintCounterLimit");
				hintCounterLimit += 15;			
			  PlayerPrefs.SetInt("hintCounterLimit",hintCounterLimit);
			  gameScript.UpdateHintNo();  
			  HideShop();
		}
		else if(requestedObject=="50hintspack_skylinefreeversion")
		{
				int hintCounterLimit = PlayerPrefs.GetInt("hintCounterLimit");
				hintCounterLimit += 50;			
			  PlayerPrefs.SetInt("hintCounterLimit",hintCounterLimit);
			  gameScript.UpdateHintNo();
			  HideShop();
		}
		else if(requestedObject=="unlock_skylinefreeversion")
		{
				// Progress is reset before loadLevel is activated, so the unlocked game starts
				// from a clean state.
				GameConfig.IsBought = true ;
	  		  gameScript.ResetProgress();
			  chooseLevelScript.loadLevel.SetActiveRecursively(true); 
		}
	}
	
	/// <summary>
	/// Writes both arguments to the Unity console and has no other effect.
	/// </summary>
	private void CheckPrice(string arg1, string arg2)
	{
		Debug.Log("CheckPrice: "+arg1+"; "+arg2);
	}
	
	/// <summary>
	/// Closes the hint shop the same way the noHintsContinue and freeNo buttons do, but without a
	/// sound: resumes play with TrafionoWContinue(2), shows the navigation bar, disables the shop
	/// colliders and starts the shrink animation.
	/// </summary>
	private void HideShop()
	{
		gameScript.TrafionoWContinue(2);
		noHintsScript.Hide();
		bClickNavi = true;
		bShopHintsOn = false;
		navigationButtonPosScript.state = NavigationButtonPosScript.State.show;
		buttons[(int)(Button.shopHints)].renderer.enabled = false;
		// Colliders are disabled at once, before the panel finishes shrinking, so no shop item can
		// be bought while it closes.
		buttons[(int)(Button.shopHints25)].collider.enabled = false;
	   	buttons[(int)(Button.shopHints50)].collider.enabled = false;
		buttons[(int)(Button.freeNo)].collider.enabled = false;
		buttons[(int)(Button.freeYes)].collider.enabled = false;
		bScaleShopUp = false;
		bScaleShopDown = true;
	}
	
	/// <summary>
	/// Sets up the free-version layout when needed, registers purchase callbacks, sets animation
	/// targets and swipe thresholds, and subscribes ButtonDown and ButtonUp to every non-null
	/// collider in buttons.
	/// </summary>
	void Start()
	{
		if(!FULL_VERSION)
		{
			
			shopBgFullVersion.SetActiveRecursively(false);
			foreach(GameObject o in textForFullVersion)
			{
				o.SetActiveRecursively(false);
			}
			
			// X = -100 moves the level buttons at indexes 12 and 13 far to the side in the free
			// version.
			tmp=new Vector3(-100,0,0);
			shopBgFreeVersion.SetActiveRecursively(true);
			foreach(GameObject o in textForFreeVersion)
			{
				o.SetActiveRecursively(true);
			}
			for(int i=12 ; i<14 ; i++)
			{
				chooseLevelScript.levelNumber[i].transform.localPosition = tmp;
			}
			
			okienkaPoziomow.SetProgress(0.75f);
		}
		
		// Initialises the billing plugin before subscribing to its events; OnDisable removes the
		// same handlers.
		IABAndroid.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
	   	IABAndroidManager.purchaseFailedEvent += HandleIABAndroidManagerpurchaseFailedEvent;
  	    IABAndroidManager.purchaseSucceededEvent += HandleIABAndroidManagerpurchaseSucceededEvent;
		bNextLevelHide = false;
		bNextLevelShow = false;	
		bScaleShopUp = false;
		bScaleShopDown = false;
		bTransSecretCode = false;
		bGoToMenu = false;
	    
		// The open scale overshoots to y = 1.1 so that the FixedUpdate lerp really passes the 1.0
		// stop check; a lerp aimed at exactly 1.0 would only approach it. The closed scale has y =
		// 0.
		shopScaleUp = new Vector3(1.0f , 1.1f , 1.0f);
		shopScaleDown = new Vector3(1.0f , 0.0f , 1.0f);
		nextLevelShowPos = new Vector3(1.0f , -17.0f , -24.0f);
		nextLevelHidePos = new Vector3(1.0f , -26.0f , -24.0f);
		
		bClickNavi=false;
		
		// The material's alpha is set to 0 so the secret-code text starts invisible, and
		// ujmToColor is then put back to alpha 1 to serve as the fade target.
		ujmMat = ujm.renderer.material;
		ujmToColor = ujmMat.color;
		ujmToColor.a = 0.0f;
		ujmMat.color = ujmToColor;
		ujmToColor.a = 1.0f;
		poprzedniaPozycja=Vector2.zero;
		aktualnaPozycja = Vector2.zero;
		// Swipe thresholds scale with the screen; on an 800×480 screen a vertical swipe needs more
		// than 480/11 ≈ 43.6 px and a horizontal one more than 800/16 = 50 px.
		wektorPionowy = (Screen.height / 11f);
		wektorPoziomy = (Screen.width / 16f);
		targetMenuPos = new Vector3[4];
		for (int i = 0; i < 4; i++)
		{
			// Gives y = 32, 0, -32 and -64 for boards 0 to 3, all at x = 1 and z = -15.
			targetMenuPos[i] = new Vector3(1, 32 - (i * 32.0f), -15);
		}
		currentBoard = Boards.game;
		foreach (ObserverCollider oc in buttons)
		{
			// Empty slots in buttons are skipped here, so an unused enum value may have no
			// collider.
			if (oc != null)
			{
				oc.TouchDown += new ObserverColliderTouchEventHandler(ButtonDown);
				oc.TouchUp += new ObserverColliderTouchEventHandler(ButtonUp);
			}
		}
		// Writes the stored value back, or 0 if none, so the key always exists after Start.
		int helpHintsLock = PlayerPrefs.GetInt("helpHintsLock", 0);
		PlayerPrefs.SetInt("helpHintsLock", helpHintsLock);
	}
	
	/// <summary>
	/// Removes the billing and alert handlers; removing a handler that is not subscribed has no
	/// effect on a C# event, so this is fine even if no alert was ever shown.
	/// </summary>
	void OnDisable()
	{
	IABAndroidManager.purchaseFailedEvent -= HandleIABAndroidManagerpurchaseFailedEvent;
  	IABAndroidManager.purchaseSucceededEvent -= HandleIABAndroidManagerpurchaseSucceededEvent;	
	EtceteraAndroidManager.alertCancelledEvent -= HandleEtceteraAndroidManageralertCancelledEvent;
	EtceteraAndroidManager.alertButtonClickedEvent -= HandleEtceteraAndroidManageralertButtonClickedEvent;
	}
	
	/// <summary>
	/// Press handler: finds which button was touched, handles the cheat button, enforces the tap
	/// lock, shows the pressed frame and gives immediate feedback for a few buttons. Presses are
	/// ignored while the game is paused (timeScale 0).
	/// </summary>
	void ButtonDown(ObserverTouch touch)
	{
		if(Time.timeScale==0)
		return;
		
		touchDown=Input.mousePosition;
		// If the touched collider is not in buttons, the press is treated as dalej.
		Button buttonName = Button.dalej;
		for (int i = 0; i < buttons.Length; i++)
		{
			if (touch.TouchCollider == buttons[i])
			{
				buttonName = (Button)i;
				break;
			}
		}
		
		// The cheat button acts only when cheats are active and the game is in Playing state, and
		// it returns before any frame change or lock check.
		if(buttonName==Button.cheat)
		{
			if(MenuScript.cheatAreActivated)
			{
			 	if(gameScript.state==GameScript.State.Playing)
			  	{
					gameScript.Cheat();
			  	}
			}
			return;
		}
		
		// Paging arrows, the shop button and the help lock toggle are exempt from the 0.55 s lock
		// so they can be tapped quickly; every other button ignores presses while locked.
		if(buttonName!=Button.chooseLevelLeft && buttonName!=Button.chooseLevelRight 
		   && buttonName!=Button.shopHints && buttonName!=Button.helpHintsLock
		    && buttonName!=Button.instructionsRight && buttonName!=Button.instructionsLeft)
		{
			if(tmpTime > Time.time)
				return;
		}
		 
		// Buttons in this list have no pressed frame; ButtonUp uses the same list to restore frame
		// 0, so both lists must stay identical.
		if(buttonName!=Button.chooseLevel && buttonName!=Button.gamePokazujNawigacyjne 
		   && buttonName!=Button.unlockStarter && buttonName != Button.unlockTrainee
		    && buttonName != Button.unlockSpecialist && buttonName != Button.unlockProfessional
            && buttonName != Button.helpHintsLock && buttonName!=Button.shopHints
		    && buttonName!=Button.popUpNextLevel && buttonName!=Button.specialPokazujNawigacyjne )
		{
			buttons[(int)buttonName].animation2D.SetFrame(1);
		}
		
		switch (buttonName)
		{
			case Button.popUpNextLevel:
				nextLevelChildRend.enabled = true;
			break;
			
			// Showing the shop button's renderer on press is what lets ButtonUp open the shop,
			// because ButtonUp checks this renderer before scaling the panel up.
			case Button.shopHints:
				if(!bShopHintsOn)
				{
					bShopHintsOn = true;
					buttons[(int)(Button.shopHints)].renderer.enabled = true;
				}
			break;
			
			// The first press on the instructions arrow stops the blink hint.
			case Button.instructionsRight:
			if(blinkScript.enabled)
				blinkScript.enabled = false;
			break;
		}
	}
	
	/// <summary>
	/// Release handler: drops releases that drifted too far from the press, applies the tap lock,
	/// restores the button frame and then runs the action for the released button.
	/// </summary>
	void ButtonUp(ObserverTouch touch)
	{
		if(Time.timeScale==0)
		return;
		
		touchUp=Input.mousePosition;
		Button buttonName = Button.dalej;
		for (int i = 0; i < buttons.Length; i++)
		{
			if (touch.TouchCollider == buttons[i])
			{
				buttonName = (Button)i;
				break;
			}
		}
		//Odrzucenie przejechania, bo jest za daleko od stanu down
		if(Vector2.Distance(touchUp , touchDown) > tolerancjaPrzesuniecia)
		{
			touchDown = Vector2.zero;
			touchUp = Vector2.zero;
			
			if(buttonName!=Button.chooseLevel && buttonName!=Button.gamePokazujNawigacyjne 
		   		&& buttonName!=Button.unlockStarter && buttonName != Button.unlockTrainee
		   		&& buttonName != Button.unlockSpecialist && buttonName != Button.unlockProfessional
		   		&& buttonName!=Button.helpHintsLock && buttonName!=Button.shopHints
		   		&& buttonName!=Button.popUpNextLevel && buttonName!=Button.specialPokazujNawigacyjne )
			{
				buttons[(int)buttonName].animation2D.SetFrame(0);
			}
		
			if(buttonName == Button.popUpNextLevel)
			{
				nextLevelChildRend.enabled = false;
			}
			return;
		}
		
		// The lock is checked in ButtonDown but started only here, after a release that passed the
		// drift check, so a cancelled tap does not lock the buttons.
		if(buttonName!=Button.chooseLevelLeft && buttonName!=Button.chooseLevelRight 
		   && buttonName!=Button.shopHints && buttonName!=Button.helpHintsLock
		   && buttonName!=Button.instructionsRight && buttonName!=Button.instructionsLeft)
		{
			if(tmpTime > Time.time)
				return;
			
			tmpTime = Time.time + 0.55f;
		}
		if(buttonName!=Button.chooseLevel && buttonName!=Button.gamePokazujNawigacyjne 
		   && buttonName!=Button.unlockStarter && buttonName != Button.unlockTrainee
		   && buttonName != Button.unlockSpecialist && buttonName != Button.unlockProfessional
           && buttonName!=Button.helpHintsLock && buttonName!=Button.shopHints
		   && buttonName!=Button.popUpNextLevel && buttonName!=Button.specialPokazujNawigacyjne )
		{
			buttons[(int)buttonName].animation2D.SetFrame(0);
		}
		
		switch (buttonName)
		{
			case Button.dalej:
				bClickNavi = true;
				navigationButtonPosScript.state = NavigationButtonPosScript.State.show;
				SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
				SwitchBoard(Boards.game);
				gameScript.TrafionoWContinue(1);
			break;
			
			// Clears the condition-colour reset and asks for no next-level animation before
			// scaling the board down, so both flags must be set before SkalujPlanszeWDol runs.
			case Button.nextLevel:
				gameScript.bResetujKolorWarunkow = false;
				gameScript.bNoAnimationAtNextLevel = true;
				gameScript.SkalujPlanszeWDol();
				resetAnimScript.StopAnim();
				SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
				SwitchBoard(Boards.game);
			break;
			
			case Button.levelSelect:
				chooseLevelScript.ReadLastActivGroup();
				chooseLevelScript.PrepareGroupLevel();
				SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
				SwitchBoard(Boards.levelNumber);
			break;
			
			// Resets progress and fades the music before activating loadLevel.
			case Button.mainMenu:
				gameScript.ResetProgress();
				SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
				SfxScript.Instance.MusicFadeOut();
				chooseLevelScript.loadLevel.SetActiveRecursively(true);
			break;
			
			case Button.chooseLevelRight:
				chooseLevelScript.Next();
			break;
				
			case Button.chooseLevelLeft:
				chooseLevelScript.Prev();
			break;
			
			// The level list opens only when GroupStatus reports true for the selected group;
			// otherwise the tap does nothing.
			case Button.chooseLevel:
				if(chooseLevelScript.GroupStatus())
				{
					SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
					SwitchBoard(Boards.levelNumber);
					chooseLevelScript.PrepareGroupLevel();
				}
			break;
			
			case Button.chooseLevelBack:
				SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
				SwitchBoard(Boards.main);
			break;
			
			case Button.levelNumberBack:
				SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
				SwitchBoard(Boards.chooseLevel);
			break;
			
			// Disables the next-level button's collider and slides it down so it cannot be tapped
			// twice; NextLevelButtonShow re-enables the collider later.
			case Button.popUpNextLevel:
				nextLevelChildRend.enabled = false;
				cameraScript.enabled = false;
				bClickSpecialNavi = false;
				navigationButtonPosScript.state = NavigationButtonPosScript.State.specialHide;
				SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
				resetAnimScript.StopAnim();
				bNextLevelShow = false;
				bNextLevelHide = true;
				nextLevelButton.collider.enabled = false;
				gameScript.SkalujPlanszeWDol();
			break;
			
			case Button.popUpOk:
				SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
				// Pop-ups with globalIndex 1 to 4 hide the special navigation bar completely; any
				// other index only half-hides it.
				if( popUpScript.globalIndex == 1 || popUpScript.globalIndex == 2
			   		 || popUpScript.globalIndex == 3 || popUpScript.globalIndex == 4)
				{
					navigationButtonPosScript.state = NavigationButtonPosScript.State.specialHide;
				}
				else
				{
					navigationButtonPosScript.state = NavigationButtonPosScript.State.specialHalfHide;
				}
				
				bClickSpecialNavi = false;
				cameraScript.enabled = true;
				bClickSpecialNavi = false;
				popUpScript.Hide();
				resetAnimScript.StopAnim();
			    // In the full version or in the editor, the next-level button returns after 0.5 s.
			    // In a free build, an even currentLevel (for example 4) first shows an
			    // interstitial ad and waits 0.7 s; an odd level waits 0.5 s.
			    if(FULL_VERSION || Application.isEditor)
				{
					// Invoke finds the method by name, so renaming NextLevelButtonShow would stop
					// the button from returning without any compiler error.
					Invoke("NextLevelButtonShow",0.5f);
				}
				else
				{
					if(ChooseLevelScript.currentLevel % 2 == 0)
					{
						ChartBoostAndroid.showInterstitial(null);
						Invoke("NextLevelButtonShow",0.7f);
					}
					else
					{
						Invoke("NextLevelButtonShow",0.5f);
					}
				}
			break;
			
			// Flips the navigation bar between shown and half-hidden, using bClickNavi as the
			// current state.
			case Button.gamePokazujNawigacyjne:
				SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
				if(bClickNavi)
				{
					bClickNavi = false;
					navigationButtonPosScript.state = NavigationButtonPosScript.State.halfHide;
				}
				else if(!bClickNavi)
				{
					bClickNavi = true;
					navigationButtonPosScript.state = NavigationButtonPosScript.State.show;
				}
			break;
			
			// With cheats active, stores 1 under the keys for levels 1 to 13, leaving level 14
			// untouched, and then refreshes the level buttons and group logos; the other unlock
			// buttons do the same for 15–27, 29–41 and 43–55.
			case Button.unlockStarter:
				if(MenuScript.cheatAreActivated)
				{
					for(int i=1 ; i<=13 ; i++)
					{
						PlayerPrefs.SetInt("l"+i , 1);
					}
					chooseLevelScript.SetAllToUnavailable();
					chooseLevelScript.SetUnlockGroupLogo();
				}
			break;
			
			case Button.unlockTrainee:
				if(MenuScript.cheatAreActivated)
				{
					for(int i=15 ; i<=27 ; i++)
					{
						PlayerPrefs.SetInt("l"+i , 1);
					}
					chooseLevelScript.SetAllToUnavailable();
					chooseLevelScript.SetUnlockGroupLogo();
				}
			break;
			
			case Button.unlockSpecialist:
				if(MenuScript.cheatAreActivated)
				{
					for(int i=29 ; i<=41 ; i++)
					{
						PlayerPrefs.SetInt("l"+i , 1);
					}
					chooseLevelScript.SetAllToUnavailable();
					chooseLevelScript.SetUnlockGroupLogo();
				}
			break;
			
			case Button.unlockProfessional:
				if(MenuScript.cheatAreActivated)
				{
					for(int i=43 ; i<=55 ; i++)
					{
						PlayerPrefs.SetInt("l"+i , 1);
					}
					chooseLevelScript.SetAllToUnavailable();
					chooseLevelScript.SetUnlockGroupLogo();
				}
			break;
			
			// Both buttons close the hint shop and resume play; this is the same sequence as
			// HideShop plus a click sound.
			case Button.noHintsContinue:
			case Button.freeNo:
				gameScript.TrafionoWContinue(2);
				noHintsScript.Hide();
				bClickNavi = true;
				bShopHintsOn=false;
				navigationButtonPosScript.state = NavigationButtonPosScript.State.show;
				SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			
				buttons[(int)(Button.shopHints)].renderer.enabled = false;
				buttons[(int)(Button.shopHints25)].collider.enabled = false;
				buttons[(int)(Button.shopHints50)].collider.enabled = false;
				buttons[(int)(Button.freeNo)].collider.enabled = false;
				buttons[(int)(Button.freeYes)].collider.enabled = false;
				bScaleShopUp = false;
				bScaleShopDown = true;
			break;
			
			// The lock's own renderer visibility is its state: a visible renderer is hidden and 0
			// is stored, a hidden one is shown and 1 is stored.
			case Button.helpHintsLock:
				if(buttons[(int)Button.helpHintsLock].renderer.enabled)
				{
					SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
					buttons[(int)Button.helpHintsLock].renderer.enabled = false;
					PlayerPrefs.SetInt("helpHintsLock",0);
				 }
				else if(!buttons[(int)Button.helpHintsLock].renderer.enabled)
				{
					SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
					buttons[(int)Button.helpHintsLock].renderer.enabled=true;
					PlayerPrefs.SetInt("helpHintsLock",1);
				}
			break;
			
			case Button.helpHintsNo:
				SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
				bClickNavi = true;
				navigationButtonPosScript.state = NavigationButtonPosScript.State.show;
				gameScript.TrafionoWContinue(3);
			break;
			
			case Button.helpHintsYes:
				SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
				bClickNavi = true;
				navigationButtonPosScript.state = NavigationButtonPosScript.State.show;
				gameScript.TrafionoWContinue(4);
			break;
			
			// Opens the shop only if ButtonDown made the renderer visible during this tap; the
			// renderer is hidden again and FixedUpdate enables the shop colliders once the panel
			// is fully open.
			case Button.shopHints:
				if(buttons[(int)Button.shopHints].renderer.enabled)
				{
					SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
					buttons[(int)Button.shopHints].renderer.enabled = false;
					bScaleShopDown = false;
					bScaleShopUp = true;
				}
			break;
			
			// Starts the purchase of the product that the success handler credits with 15 hints;
			// the shopHints50 case buys the 50-hint product.
			case Button.shopHints25:
		 	  SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
			  IABAndroid.purchaseProduct("15hintspack_skylinefreeversion");
			break;
			
			case Button.shopHints50:
		 	  SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
			  IABAndroid.purchaseProduct("50hintspack_skylinefreeversion");
			break;
			
			// On the first close (firstGame not yet 1) the flag is stored, game buttons are
			// unblocked and the bar is half-hidden; on later closes the bar is fully shown.
			case Button.instructionsBack:
				SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
				instructionsScript.Hide();
				if(PlayerPrefs.GetInt("firstGame" , 0) != 1)
				{
					PlayerPrefs.SetInt("firstGame",1);
					gameScript.bBlokujPrzyciski = false;
					bClickNavi = false;
					navigationButtonPosScript.state = NavigationButtonPosScript.State.halfHide;
				}
				else
				{
					bClickNavi = true;
					navigationButtonPosScript.state = NavigationButtonPosScript.State.show;
				}
				gameScript.TrafionoWContinue(1);
			break;
			
			case Button.instructionsRight:
				instructionsScript.Next();
			break;
			
			case Button.instructionsLeft:
				instructionsScript.Prev();
			break;
			
			// Flips the special navigation bar between shown and half-hidden, using
			// bClickSpecialNavi as the current state.
			case Button.specialPokazujNawigacyjne:
				SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
				if(bClickSpecialNavi)
				{
					bClickSpecialNavi = false;
					navigationButtonPosScript.state = NavigationButtonPosScript.State.specialHalfHide;
				}
				else if(!bClickSpecialNavi)
				{
					bClickSpecialNavi = true;
					navigationButtonPosScript.state = NavigationButtonPosScript.State.specialShow;
				}
			break;
			
			// Closes the shop like freeNo and then starts the unlock purchase; the success handler
			// does the rest when the plugin reports it.
			case Button.freeYes:
			  SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomuMarmur);
			  gameScript.TrafionoWContinue(2);
			  noHintsScript.Hide();
			  bClickNavi = true;
			  bShopHintsOn=false;
			  navigationButtonPosScript.state = NavigationButtonPosScript.State.show;
			  SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
			
			  buttons[(int)(Button.shopHints)].renderer.enabled = false;
			  buttons[(int)(Button.shopHints25)].collider.enabled = false;
			  buttons[(int)(Button.shopHints50)].collider.enabled = false;
			  buttons[(int)(Button.freeNo)].collider.enabled = false;
			  buttons[(int)(Button.freeYes)].collider.enabled = false;
			  bScaleShopUp = false;
			  bScaleShopDown = true;
			  IABAndroid.purchaseProduct("unlock_skylinefreeversion");
			break;
		}
	}
	
	/// <summary>
	/// Lets the next-level button be tapped again and starts its upward slide in FixedUpdate; it is
	/// called through Invoke by name.
	/// </summary>
	public void NextLevelButtonShow()
	{
		nextLevelButton.collider.enabled = true;
		bNextLevelHide = false;
		bNextLevelShow = true;
	}
	
	/// <summary>
	/// Plays at most one group-reveal sequence per call, checking groups 1 to 4 in order: the first
	/// group whose showGroupN is 1 and whose playAnimN is still 0 is marked played, so it never
	/// repeats. Groups 1 to 3 light logos at 6.5 s and load the next level at 7 s. Group 4 sets
	/// gameOver, loads the ujm text, lights logos at once, starts its animation after 1 s and the
	/// secret-code fade after 9.5 s, and loads no level. With no pending reveal, the next level
	/// loads at once.
	/// </summary>
	public void PlayAnim()
	{
		if(PlayerPrefs.GetInt("showGroup1", 0) == 1 && PlayerPrefs.GetInt("playAnim1", 0) == 0)
		{
			PlayerPrefs.SetInt("playAnim1", 1);
			SfxScript.Instance.PlaySound(SfxScript.Clips.tryby1);
			tryby1.Play();
			Invoke("LightGroupLogo",6.5f);
			Invoke("PlayNextLevel",7.0f);
		}
		else if(PlayerPrefs.GetInt("showGroup2", 0) == 1 && PlayerPrefs.GetInt("playAnim2", 0) == 0)
		{
			PlayerPrefs.SetInt("playAnim2", 1);
			SfxScript.Instance.PlaySound(SfxScript.Clips.tryby2);
			tryby2.Play();
			Invoke("LightGroupLogo",6.5f);
			Invoke("PlayNextLevel",7.0f);
		}
		else if(PlayerPrefs.GetInt("showGroup3", 0) == 1 && PlayerPrefs.GetInt("playAnim3", 0) == 0)
		{
			PlayerPrefs.SetInt("playAnim3", 1);
			SfxScript.Instance.PlaySound(SfxScript.Clips.tryby3);
			tryby3.Play();
			Invoke("LightGroupLogo",6.5f);
			Invoke("PlayNextLevel",7.0f);
		}
		else if(PlayerPrefs.GetInt("showGroup4", 0) == 1 && PlayerPrefs.GetInt("playAnim4", 0) == 0)
		{
			PlayerPrefs.SetInt("playAnim4", 1);
			PlayerPrefs.SetInt("gameOver", 1);
			ujm.Text = PlayerPrefs.GetString("ujm");
			Invoke("TransparentSecretCode",9.5f);
			LightGroupLogo();
			Invoke("TrybyPlayAnim4",1.0f);
		}
		else
		{
			PlayNextLevel();
		}
	}
	
	/// <summary>
	/// Plays the sound and lets FixedUpdate fade the secret-code text in; when the fade ends,
	/// FixedUpdate sets showSafe and bGoToMenu.
	/// </summary>
	private void TransparentSecretCode()
	{
		SfxScript.Instance.PlaySound(SfxScript.Clips.cyfryWarunki);
		bTransSecretCode = true;
	}
	
	/// <summary>
	/// Shows the secret-code text for the stored language and then plays the fourth group animation
	/// with groupLogo re-parented under it, so the logo follows that animation at local height 3.5.
	/// </summary>
	private void TrybyPlayAnim4()
	{
		if(PlayerPrefs.GetInt("english") == 1)
		{
			secretCode[0].renderer.enabled = true;
		}
		else if(PlayerPrefs.GetInt("german") == 1)
		{
			secretCode[1].renderer.enabled = true;
		}
		else if(PlayerPrefs.GetInt("polish") == 1)
		{
			secretCode[2].renderer.enabled = true;
		}
			
		SfxScript.Instance.PlaySound(SfxScript.Clips.tryby4);
		tryby4.Play();
		groupLogo.transform.parent = tryby4.transform;
		groupLogo.transform.localPosition = new Vector3(0.0f , 3.5f , 0.0f);
	}
		
	/// <summary>
	/// For each group range (1–14, 15–28, 29–42, 43–56) that SetAvailableGroup reports true,
	/// enables the logo's LightGroupLogoScript once; the lightLogoN key stops it from running again
	/// for that group.
	/// </summary>
	private void LightGroupLogo()
	{
		if(chooseLevelScript.SetAvailableGroup(1,14)
		 && PlayerPrefs.GetInt("lightLogo1") == 0)
		{
			(groupLogoTryby[0].transform.GetComponent(typeof(LightGroupLogoScript)) as LightGroupLogoScript).enabled = true; 
			PlayerPrefs.SetInt("lightLogo1",1);
		}
		if(chooseLevelScript.SetAvailableGroup(15,28)
		 && PlayerPrefs.GetInt("lightLogo2") == 0)
		{
			(groupLogoTryby[1].transform.GetComponent(typeof(LightGroupLogoScript)) as LightGroupLogoScript).enabled = true; 
			PlayerPrefs.SetInt("lightLogo2",1);
		}
		if(chooseLevelScript.SetAvailableGroup(29,42)
		 && PlayerPrefs.GetInt("lightLogo3") == 0)
		{
			(groupLogoTryby[2].transform.GetComponent(typeof(LightGroupLogoScript)) as LightGroupLogoScript).enabled = true; 
			PlayerPrefs.SetInt("lightLogo3",1);
		}
		if(chooseLevelScript.SetAvailableGroup(43,56)
		 && PlayerPrefs.GetInt("lightLogo4") == 0)
		{
			(groupLogoTryby[3].transform.GetComponent(typeof(LightGroupLogoScript)) as LightGroupLogoScript).enabled = true; 
			PlayerPrefs.SetInt("lightLogo4",1);
		}
		
	}
	
	/// <summary>
	/// Only turns logos on; a logo already enabled in the inspector stays on even if its group is
	/// not available.
	/// </summary>
	public void EnableAvailableGroupLogo()
	{
		if(chooseLevelScript.SetAvailableGroup(1,14))
		{
			groupLogoTryby[0].enabled = true; 
		}
		if(chooseLevelScript.SetAvailableGroup(15,28))
		{
			groupLogoTryby[1].enabled = true;
		}
		if(chooseLevelScript.SetAvailableGroup(29,42))
		{
			groupLogoTryby[2].enabled = true;
		}
		if(chooseLevelScript.SetAvailableGroup(43,56))
		{
			groupLogoTryby[3].enabled = true;
		}
	}
	
	/// <summary>
	/// Picks and loads the level after currentLevel. The free version cycles 1 to 12, so 12 goes to
	/// 1. The full version moves to the next level in the current group; at a group's last level it
	/// wraps to 1 when SetAvailableGroup is false for that group, and goes on to the next group's
	/// first level otherwise. Level 56 always wraps to 1. A currentLevel outside 1 to 56 in the
	/// full version loads nothing.
	/// </summary>
	public void PlayNextLevel()
	{
	 int level = ChooseLevelScript.currentLevel;
		if(!MenuScript.FV)
		{
			level = level + 1;
			if(level > 12)
			{
				level = 1;
			}
			
			ChooseLevelScript.currentLevel = level;
			gameScript.WybierzPoziom(true);
			return;
		}
		// Example: level 14 with group 1 not available becomes 1 (currentButton 0); with it
		// available it becomes 15 and currentButton 1, the index of the new level's group.
		if(level >= 1 && level <= 14)
		{
	//Gra Grupy 1				
			if(!chooseLevelScript.SetAvailableGroup(1,14))
			{
				if(level == 14)
				{
					level = 1;
				}
				else
				{
					level=level+1;
				}
			}
			else
			{
				level=level+1;
			}

			if(level == 1)
			{
				chooseLevelScript.currentButton = 0;
			}
			else if(level == 15)
			{
				chooseLevelScript.currentButton = 1;
			}
			else
			{
				chooseLevelScript.currentButton = 0;
			}
			// The new level and group are written before WybierzPoziom so that the level loads
			// with the updated selection.
			ChooseLevelScript.currentLevel = level;
			chooseLevelScript.WriteLastActivGroup();
			gameScript.WybierzPoziom(true);
			
	//Koniec gry grupy 1
		}
		else if(level >= 15 && level <= 28)
		{
	//Gra Grupy 2				
			if(!chooseLevelScript.SetAvailableGroup(15,28))
			{
				if(level == 28)
				{
					level = 1;
				}
				else
				{
					level=level+1;
				}
			}
			else
			{
				level=level+1;
			}

			if(level == 1)
			{
				chooseLevelScript.currentButton = 0;
			}
			else if(level == 29)
			{
				chooseLevelScript.currentButton = 2;
			}
			else
			{
				chooseLevelScript.currentButton = 1;
			}
			ChooseLevelScript.currentLevel = level;
			chooseLevelScript.WriteLastActivGroup();
			gameScript.WybierzPoziom(true);
			
	//Koniec gry grupy 2
		}
		else if(level >= 29 && level <= 42)
		{
	//Gra Grupy 3				
			if(!chooseLevelScript.SetAvailableGroup(29,42))
			{
				if(level == 42)
				{
					level = 1;
				}
				else
				{
					level=level+1;
				}
			}
			else
			{
				level=level+1;
			}

			if(level == 1)
			{
				chooseLevelScript.currentButton = 0;
			}
			else if(level == 43)
			{
				chooseLevelScript.currentButton = 3;
			}
			else
			{
				chooseLevelScript.currentButton = 2;
			}
			ChooseLevelScript.currentLevel = level;
			chooseLevelScript.WriteLastActivGroup();
			gameScript.WybierzPoziom(true);
			
	//Koniec gry grupy 3
		}
		else if(level >= 43 && level <= 56)
		{
	//Gra Grupy 4				
			if(level == 56)
			{
				level = 1;
				chooseLevelScript.currentButton = 0;
			}
			else
			{
				level=level+1;
				chooseLevelScript.currentButton = 3;
			}

			ChooseLevelScript.currentLevel = level;
			chooseLevelScript.WriteLastActivGroup();
			gameScript.WybierzPoziom(true);
			
	//Koniec gry grupy 4
		}
	}
	/// <summary>
	/// Only records the board; FixedUpdate moves the menu there over the following frames.
	/// </summary>
	public void SwitchBoard(Boards board)
	{
		currentBoard = board;
	}
	/// <summary>
	/// Finds the first group for which SetAvailableGroup returns false, stores that group as the
	/// only active one (group0 to group3) and plays the first level from currentLevel+1 onward
	/// whose "l" key is 0. After the group's last level the scan starts again at the group's first
	/// level, and it stops once it comes back to currentLevel without a match. When all four groups
	/// are available, it simply moves to the next level, updating currentButton at group boundaries
	/// and going back to level 1 after 56.
	/// </summary>
	public void PlayNextAvailableLevel()
	{
		int level=ChooseLevelScript.currentLevel+1;
		
		if(!chooseLevelScript.SetAvailableGroup(1,14))
		{
			// Example: currentLevel 14 gives level 15, which lies outside group 1, so the scan
			// starts from level 1.
			if(level==15)
			level=1;
			
			for(int i=0 ; i<4 ; i++)
			{
				if(i==0)
				PlayerPrefs.SetInt("group"+i , 1);
				else
				PlayerPrefs.SetInt("group"+i , 0);
			}
			
			for(int i=level ; i<=14 ; i++)
			{
				if(PlayerPrefs.GetInt("l"+i , 0)==0)
				{
					ChooseLevelScript.currentLevel=i;
					gameScript.WybierzPoziom(true);
					return;
				}
				else
				{
				// Setting i to one before the group start makes the loop's i++ continue from the
				// group's first level.
				if(i==14)
					i=0;
				if(i==ChooseLevelScript.currentLevel)
				{
					ChooseLevelScript.currentLevel=28;
					break;
				}
				}
			}
		}
		else if(!chooseLevelScript.SetAvailableGroup(15,28))
		{
			if(level<15 || level >=29)
			level=15;
			
			for(int i=0 ; i<4 ; i++)
			{
				if(i==1)
				PlayerPrefs.SetInt("group"+i , 1);
				else
				PlayerPrefs.SetInt("group"+i , 0);
			}
			
			for(int i=level ; i<=28 ; i++)
			{
				if(PlayerPrefs.GetInt("l"+i , 0)==0)
				{
					ChooseLevelScript.currentLevel=i;
					gameScript.WybierzPoziom(true);
					return;
				}
				else
				{
				if(i==28)
					i=14;
				if(i==ChooseLevelScript.currentLevel)
				{
					ChooseLevelScript.currentLevel=42;
					break;
				}
				}
			}
		}
		else if(!chooseLevelScript.SetAvailableGroup(29,42))
		{
			if(level<29 || level >=43)
			level=29;
			
			for(int i=0 ; i<4 ; i++)
			{
				if(i==2)
				PlayerPrefs.SetInt("group"+i , 1);
				else
				PlayerPrefs.SetInt("group"+i , 0);
			}
			
			for(int i=level ; i<=42 ; i++)
			{
				if(PlayerPrefs.GetInt("l"+i , 0)==0)
				{
					ChooseLevelScript.currentLevel=i;
					gameScript.WybierzPoziom(true);
					return;
				}
				else
				{
				if(i==42)
					i=28;
				if(i==ChooseLevelScript.currentLevel)
				{
					ChooseLevelScript.currentLevel=56;
					break;
				}
				}
			}
		}
		else if(!chooseLevelScript.SetAvailableGroup(43,56))
		{
			if(level<43 || level >=57)
			level=43;
			
			for(int i=0 ; i<4 ; i++)
			{
				if(i==3)
				PlayerPrefs.SetInt("group"+i , 1);
				else
				PlayerPrefs.SetInt("group"+i , 0);
			}
			
			for(int i=level ; i<=56 ; i++)
			{
				if(PlayerPrefs.GetInt("l"+i , 0)==0)
				{
					ChooseLevelScript.currentLevel=i;
					gameScript.WybierzPoziom(true);
					return;
				}
				else
				{
				if(i==56)
					i=42;
				if(i==ChooseLevelScript.currentLevel)
				{
					break;
				}
				}
			}
		}
		else
		{
			if(level==15)
			chooseLevelScript.currentButton=1;
			else if(level==29)
			chooseLevelScript.currentButton=2;
			else if(level==43)
			chooseLevelScript.currentButton=3;
			else if(level>=57)
			{
				// currentLevel is set to 0 so that the increment below gives level 1.
				ChooseLevelScript.currentLevel=0;
				chooseLevelScript.currentButton=0;
			}
			
			chooseLevelScript.WriteLastActivGroup();
			ChooseLevelScript.currentLevel=ChooseLevelScript.currentLevel+1;
			gameScript.WybierzPoziom(true);
		}
	}
	/// <summary>
	/// Moves the menu toward its board with a frame-rate-scaled lerp and snaps it there once within
	/// 0.05 units; it also runs the shop scale, next-level slide and secret-code fade animations
	/// that the flags request.
	/// </summary>
	void FixedUpdate()
	{
		if (Vector3.Distance(menu.position, targetMenuPos[(int)currentBoard]) > 0.05f)
		{
			menu.position = Vector3.Lerp(menu.position, targetMenuPos[(int)currentBoard], Time.smoothDeltaTime * speed);
		}
		else
		{
			menu.position = targetMenuPos[(int)currentBoard];
		}
		
		if(bScaleShopUp)
		{
			// Shop colliders are enabled only once the panel has fully opened, so items cannot be
			// bought while it is still growing.
			if(shopJoint.transform.localScale.y < 1.0f)
			{
				shopJoint.transform.localScale = Vector3.Lerp(shopJoint.transform.localScale , shopScaleUp , Time.smoothDeltaTime*10);
			}
			else
			{
				bScaleShopUp = false;
				buttons[(int)(Button.shopHints25)].collider.enabled = true;
				buttons[(int)(Button.shopHints50)].collider.enabled = true;
				buttons[(int)(Button.freeNo)].collider.enabled = true;
				buttons[(int)(Button.freeYes)].collider.enabled = true;
			}
		}
		else if(bScaleShopDown)
		{
			if(shopJoint.transform.localScale.y > 0.1f)
			{
				shopJoint.transform.localScale = Vector3.Lerp(shopJoint.transform.localScale , shopScaleDown , Time.smoothDeltaTime*10);
			}
			else
			{
				shopJoint.transform.localScale = shopScaleDown;
				bScaleShopDown = false;
			}
		}
		
		if(bNextLevelShow)
		{
			if(Vector3.Distance(nextLevelButton.transform.localPosition , nextLevelShowPos) > 0.1f)
			{
				nextLevelButton.transform.localPosition = Vector3.Lerp( nextLevelButton.transform.localPosition , nextLevelShowPos , Time.smoothDeltaTime*4);
			}
			else
			{
				nextLevelButton.transform.localPosition = nextLevelShowPos;
				bNextLevelShow = false;
			}
		}
		else if(bNextLevelHide)
		{
			if(Vector3.Distance(nextLevelButton.transform.localPosition , nextLevelHidePos) > 0.1f)
			{
				nextLevelButton.transform.localPosition = Vector3.Lerp( nextLevelButton.transform.localPosition , nextLevelHidePos , Time.smoothDeltaTime*4);
			}
			else
			{
				bNextLevelHide = false;
				nextLevelButton.transform.localPosition = nextLevelHidePos;
			}
		}
		
		if(bTransSecretCode)
		{
			// The lerp only approaches alpha 1, so the fade ends at 0.9; that is when showSafe and
			// bGoToMenu are set.
			if(ujmMat.color.a < 0.9f)
			{
				ujmMat.color = Color.Lerp(ujmMat.color , ujmToColor ,Time.smoothDeltaTime);
			}
			else
			{
				bTransSecretCode = false;
				MenuScript.showSafe = true;
				bGoToMenu = true;
			}
		}
	}
	/// <summary>
	/// Handles the after-ending tap back to the menu, swipe navigation on non-game boards and in
	/// the instructions, and the Android back key. All of it is skipped while the game is paused.
	/// </summary>
	void Update()
	{
		if(Time.timeScale==0)
		return;
		
		if(currentBoard == Boards.game)
		{
			// After the secret-code fade, any release on the game board fades the music and
			// activates loadLevel.
			if(bGoToMenu)
			{
				if(Input.GetMouseButtonUp(0))
				{
					bGoToMenu = false;
					SfxScript.Instance.MusicFadeOut();
					chooseLevelScript.loadLevel.SetActiveRecursively(true);
				}
			}
		}
		if(currentBoard != Boards.game || instructionsScript.bActivGest)
		{
		
		if(Input.GetMouseButtonDown(0))
		{
			poprzedniaPozycja = Input.mousePosition;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			aktualnaPozycja = Input.mousePosition;
			
			// Both deltas are start minus end, so with screen y pointing up, a negative y means
			// the finger moved up and a negative x means it moved right.
			float x = poprzedniaPozycja.x - aktualnaPozycja.x;
			float y = poprzedniaPozycja.y - aktualnaPozycja.y;

			if(y < -wektorPionowy)
			{
				// The swipe must stay within about 34° of vertical (|x| < |y|/1.5); for example, y
				// = -60 accepts any x between -40 and 40. An upward swipe goes back one board,
				// from main to game, chooseLevel to main, or levelNumber to chooseLevel.
				if( x > y/1.5f && x < -y/1.5f)
				{
					if(currentBoard == Boards.main)
					{
						tmpTime = Time.time + 0.55f;
						bClickNavi = true;
						navigationButtonPosScript.state = NavigationButtonPosScript.State.show;
						gameScript.TrafionoWContinue(1);
						SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
						SwitchBoard(Boards.game);
					}
					else if(currentBoard == Boards.chooseLevel)
					{
						tmpTime = Time.time + 0.55f;
						SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
						SwitchBoard(Boards.main);
					}
					else if(currentBoard == Boards.levelNumber)
					{
						tmpTime = Time.time + 0.55f;
						SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskBack);
						SwitchBoard(Boards.chooseLevel);
					}
				}
			}
			else if(y > wektorPionowy)
			{
				// A downward swipe in the same cone moves forward: from main straight to the level
				// list of the last active group, or from chooseLevel to its level list when
				// GroupStatus allows.
				if( x > -y/1.5f && x < y/1.5f)
				{
					if(currentBoard == Boards.main)
					{
						tmpTime = Time.time + 0.55f;
						tmpTime = Time.time + 0.55f;
						chooseLevelScript.ReadLastActivGroup();
						chooseLevelScript.PrepareGroupLevel();
						SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
						SwitchBoard(Boards.levelNumber);
					}
					else if(currentBoard == Boards.chooseLevel)
					{
						if(chooseLevelScript.GroupStatus())
						{
							tmpTime = Time.time + 0.55f;
							SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
							SwitchBoard(Boards.levelNumber);
							chooseLevelScript.PrepareGroupLevel();
						}
					}
				}
			}
			
			if(currentBoard == Boards.chooseLevel)
			{
				// A finger moving right shows the previous group and one moving left shows the
				// next; each accepted swipe sets tmpTime, so buttons stay locked for 0.55 s after
				// it.
				if(x < -wektorPoziomy)
				{
					if(y > x/1.5f && y < -x/1.5f)
					{
						tmpTime = Time.time + 0.55f;
						chooseLevelScript.Prev();
					}
				}
				else if(x > wektorPoziomy)
				{
					if(y > -x/1.5f && y < x/1.5f)
					{
						tmpTime = Time.time + 0.55f;
						chooseLevelScript.Next();
					}
				}
			}
			
			if(instructionsScript.bActivGest)
			{
				if(x < -wektorPoziomy)
				{
					if(y > x/1.5f && y < -x/1.5f)
					{
						tmpTime = Time.time + 0.55f;
						instructionsScript.Prev();
					}
				}
				else if(x > wektorPoziomy)
				{
					if(y > -x/1.5f && y < x/1.5f)
					{
						tmpTime = Time.time + 0.55f;
						instructionsScript.Next();
					}
				}
			}
			
			poprzedniaPozycja=Vector2.zero;
			aktualnaPozycja=Vector2.zero;
		}
		}
		
		// The handlers are removed before being added again, so pressing the back key several
		// times never subscribes them twice; the dialog is in Polish or German when that flag is
		// set and in English otherwise.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			EtceteraAndroidManager.alertButtonClickedEvent -= HandleEtceteraAndroidManageralertButtonClickedEvent;
			EtceteraAndroidManager.alertCancelledEvent -= HandleEtceteraAndroidManageralertCancelledEvent;
			EtceteraAndroidManager.alertButtonClickedEvent += HandleEtceteraAndroidManageralertButtonClickedEvent;
			EtceteraAndroidManager.alertCancelledEvent += HandleEtceteraAndroidManageralertCancelledEvent;

			if (PlayerPrefs.GetInt ("polish") == 1) {
				EtceteraAndroid.showAlert (string.Empty, "Czy chcesz opuścić grę?", "Tak", "Nie");
			} else if (PlayerPrefs.GetInt ("german") == 1) {
				EtceteraAndroid.showAlert (string.Empty, "Willst du das Spiel wirklich verlassen?", "Ja", "Nein");
			} else {
				EtceteraAndroid.showAlert (string.Empty, " Do you really want to quit the game?", "Yes", "No");
			}
		}
	}
	/// <summary>
	/// Dismissing the dialog only unsubscribes both handlers until the next back-key press.
	/// </summary>
	void HandleEtceteraAndroidManageralertCancelledEvent ()
	{
		EtceteraAndroidManager.alertCancelledEvent -= HandleEtceteraAndroidManageralertCancelledEvent;
		EtceteraAndroidManager.alertButtonClickedEvent -= HandleEtceteraAndroidManageralertButtonClickedEvent;
	}

	/// <summary>
	/// Quits the application when the clicked button label contains one of the three affirmative
	/// labels used in Update; any other label only unsubscribes the handlers.
	/// </summary>
	void HandleEtceteraAndroidManageralertButtonClickedEvent (string obj)
	{
		EtceteraAndroidManager.alertCancelledEvent -= HandleEtceteraAndroidManageralertCancelledEvent;
		EtceteraAndroidManager.alertButtonClickedEvent -= HandleEtceteraAndroidManageralertButtonClickedEvent;

		if (obj.Contains ("Tak")
		    || obj.Contains ("Yes")
		    || obj.Contains ("Ja")) {
			Application.Quit ();
		}
	}
}
