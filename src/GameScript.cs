using UnityEngine;

/// <summary>
/// The play scene's controller: starts levels, opens the in-game menu from the navigation bar and
/// hands a finished level on to the pop-up and the next level.
/// </summary>
public class GameScript : MonoBehaviour
{
	public enum State
	{
		Playing,
		Menu,
		LevelEnd
	}
	
	public State state;
	// The board's materials; ClearTexturesScript frees their textures as the scene is left.
	public Material[] materials;
	
	public bool bResetujKolorWarunkow = true;
	public bool bNoAnimationAtNextLevel;
	public bool bBlokujPrzyciski;
	
	public MenuInGameScript menuInGameScript;
	public ChooseLevelScript chooseLevelScript;
	public PopUpScript popUpScript;
	public ResetAnimScript resetAnimScript;
	public InstructionsScript instructionsScript;
	public HelpHintsScript helpHintsScript;
	public DigitHintsScript digitHintsScript;
	public NavigationButtonPosScript navigationButtonPosScript;
	public Transform plansza;
	public LabelScript[] cyfry;
	public ObserverCollider menuButton;
	
	private bool bSkalujWGore;
	private bool bSkalujWDol;
	
	void Start()
	{
		menuButton.TouchUp += MenuButtonUp;
		WybierzPoziom(true);
		
		if(PlayerPrefs.GetInt("firstGame", 0) != 1)
		{
			bBlokujPrzyciski = true;
			instructionsScript.Show();
		}
	}
	
	public void WybierzPoziom(bool powiekszPlansze)
	{
		PlayerPrefs.SetInt("saveAvailable", 1);
		PlayerPrefs.SetInt("saveLevel", ChooseLevelScript.currentLevel);
		Debug.Log("Poziom " + ChooseLevelScript.currentLevel);
		
		if(bResetujKolorWarunkow)
		{
			for(int i = 0; i < cyfry.Length; i++)
				cyfry[i].SetColor(0.2f + 0.1f * i, LabelScript.DigitColor.blue);
		}
		bResetujKolorWarunkow = true;
		
		bSkalujWDol = false;
		if(powiekszPlansze)
		{
			plansza.localScale = Vector3.zero;
			bSkalujWGore = true;
		}
		else
		{
			plansza.localScale = Vector3.one;
		}
		
		// The camera was stopped while the last level's board went down.
		menuInGameScript.cameraScript.enabled = true;
		UpdateHintNo();
		state = State.Playing;
	}
	
	public void PlayLevel()
	{
		menuInGameScript.SwitchBoard(MenuInGameScript.Boards.game);
		menuInGameScript.bClickNavi = true;
		navigationButtonPosScript.state = NavigationButtonPosScript.State.show;
		WybierzPoziom(true);
	}
	
	void MenuButtonUp(ObserverTouch touch)
	{
		if(state != State.Playing || bBlokujPrzyciski)
			return;
		
		SfxScript.Instance.PlaySound(SfxScript.Clips.przyciskWybor);
		state = State.Menu;
		navigationButtonPosScript.state = NavigationButtonPosScript.State.hide;
		menuInGameScript.SwitchBoard(MenuInGameScript.Boards.main);
	}
	
	/// <summary>
	/// Back to play after a panel: 1 the in-game menu or the instructions, 2 the no-hints panel,
	/// 3 and 4 the help-hints panel answered no and yes.
	/// </summary>
	public void TrafionoWContinue(int panel)
	{
		if(panel == 3 || panel == 4)
			helpHintsScript.Hide();
		
		state = State.Playing;
	}
	
	public void Cheat()
	{
		int poziom = ChooseLevelScript.currentLevel;
		int grupa = (poziom - 1) / 14 + 1;
		int index = 0;
		
		state = State.LevelEnd;
		PlayerPrefs.SetInt("l" + poziom, 1);
		PlayerPrefs.SetInt("saveAvailable", 0);
		
		if(chooseLevelScript.SetAvailableGroup(grupa * 14 - 13, grupa * 14) && PlayerPrefs.GetInt("showGroup" + grupa, 0) != 1)
		{
			PlayerPrefs.SetInt("showGroup" + grupa, 1);
			index = grupa;
		}
		
		chooseLevelScript.SetAllToUnavailable();
		chooseLevelScript.SetUnlockGroupLogo();
		
		SfxScript.Instance.PlaySound(SfxScript.Clips.poprawneUlozenie);
		popUpScript.Show(index);
		resetAnimScript.StartAnim();
		menuInGameScript.bClickSpecialNavi = true;
		navigationButtonPosScript.state = NavigationButtonPosScript.State.specialShow;
	}
	
	public void SkalujPlanszeWDol()
	{
		bSkalujWGore = false;
		bSkalujWDol = true;
	}
	
	void FixedUpdate()
	{
		if(bSkalujWGore)
		{
			plansza.localScale = Vector3.Lerp(plansza.localScale, Vector3.one, Time.smoothDeltaTime * 4);
			if(Vector3.Distance(plansza.localScale, Vector3.one) < 0.01f)
			{
				plansza.localScale = Vector3.one;
				bSkalujWGore = false;
			}
		}
		else if(bSkalujWDol)
		{
			plansza.localScale = Vector3.Lerp(plansza.localScale, Vector3.zero, Time.smoothDeltaTime * 4);
			if(plansza.localScale.x < 0.01f)
			{
				plansza.localScale = Vector3.zero;
				bSkalujWDol = false;
				
				if(bNoAnimationAtNextLevel)
				{
					bNoAnimationAtNextLevel = false;
					menuInGameScript.PlayNextLevel();
				}
				else
				{
					menuInGameScript.PlayAnim();
				}
			}
		}
	}
	
	public void UpdateHintNo()
	{
		digitHintsScript.ShowNumbers(PlayerPrefs.GetInt("hintCounterLimit"));
	}
	
	// Drops the unfinished level, so the menu offers no resume.
	public void ResetProgress()
	{
		PlayerPrefs.SetInt("saveAvailable", 0);
	}
}
