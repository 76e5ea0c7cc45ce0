/*
 * Runs the level-select screen: four groups of 14 levels each, 56 in all, with per-level
 * completion flags kept in PlayerPrefs under "l" plus the level number. Start restores the last
 * viewed group, hides every level and lock state, and then re-enables whatever the saved flags
 * unlock. FixedUpdate slides the four group buttons into a carousel around currentButton, which
 * Next and Prev change. Update treats a short click as a choice, raycasts for an object named "l"
 * plus a number, stores that number in currentLevel, and then starts the level.
 */
using UnityEngine;


public class ChooseLevelScript : MonoBehaviour
{
    /// <summary>
    /// Static, so it is held outside any one instance; it holds the number parsed from the clicked
    /// object's name, so "l17" gives 17.
    /// </summary>
    public static int currentLevel;
    static public bool activeLoadProgress;

	public GameScript gameScript;
	
    /// <summary>
    /// Index 0 to 3 of the group in the centre; Next and Prev wrap it, and FixedUpdate places every
    /// button relative to it.
    /// </summary>
    public int currentButton;
    /// <summary>
    /// button, boards, groupLogos and groupLocked are indexed by group 0 to 3, while levelNumber is
    /// indexed by level number minus one and needs at least 56 entries.
    /// </summary>
    public Transform[] button;
    public GameObject[] boards;
    /// <summary>
    /// Each level object's child 0 is the marker for an open level and child 1 the marker for a
    /// completed one.
    /// </summary>
    public GameObject[] levelNumber;
    public Renderer[] groupLogos;
    public Renderer[] groupLocked;
	

    public Camera cam;
    public GameObject loadLevel;
    public NavigationButtonPosScript navigationButtonPosScript;
    private Vector3 defPos;
    private Vector3 lPos;
    private Vector3 rPos;
    private Vector3 defScale;
    private Vector3 hideScale;

    private float lerpSpeed = 16.0f;
    private Vector3 mouseDown;
    private Vector3 mouseUp;
    /// <summary>
    /// A pointer move longer than this many pixels between press and release counts as a drag, not
    /// a click; on an 800 pixel tall screen that is 50 pixels.
    /// </summary>
    private float tolerancjaPrzesuniecia = Screen.height / 16.0f;

   
	
void Start()
    {
		// In the Panorama scene each Animation2D under the level objects rebuilds its mesh, and
		// the frame is read before and set again after so the shown frame stays the same.
		if (Application.loadedLevelName == "Panorama")
		{
			foreach (GameObject go in levelNumber)
			{
				for (int i = 0;  i < go.transform.childCount; i++)
				{
					Animation2D goAnim = (Animation2D)go.transform.GetChild(i).GetComponent(typeof(Animation2D));
					// Falls back to the component's own transform when none was assigned.
					if (goAnim.trans == null)
						goAnim.trans = goAnim.transform;
						
					int f = goAnim.CurrentFrame;
					goAnim.InitAnimationMesh();
					goAnim.SetFrame(f);
				}
			}
		}
		
        // The centre, left and right positions share one y; the side slots sit 12.5 units either
        // side, and hideScale squeezes x to a tenth while a button moves away.
        defPos = new Vector3(0, -0.2162094F, 0);
        defScale = new Vector3(1, 1, 1);

        lPos = new Vector3(-12.5F, -0.2162094F, 0);
        rPos = new Vector3(12.5F, -0.2162094F, 0);
        hideScale = new Vector3(0.1F, 1, 1);

        currentButton = 0;
		// Overwrites the 0 above with the saved group, if any.
		ReadLastActivGroup();
        // Order matters: everything is hidden and locked first, so the next call only has to
        // switch on what the saved flags allow.
        SetAllToUnavailable();
        SetUnlockGroupLogo();
    }
	
	
	//dla zapisania grupy w ktorej ostatnio bylismy
	public void WriteLastActivGroup()
	{
		// Stores a one-hot set of flags group0 to group3 with only the current group set to 1.
		for(int i = 0; i < 4; i++)
		{
			if(currentButton == i)
			{
				PlayerPrefs.SetInt("group"+i, 1);
			}
			else
			{
				PlayerPrefs.SetInt("group"+i, 0);
			}
		}
	}
	
	
	//dla odczytania grupy w ktorej ostatnio bylismy
	public void ReadLastActivGroup()
	{
		currentButton = 0;
		
		// If several flags are 1 the highest index wins; if none is, the group stays 0.
		for(int i=0; i < 4; i++)
		{
			
			if(PlayerPrefs.GetInt("group"+i, 0) == 1)
			{
				currentButton = i;
			}
		}
	}


    public void SetAllToUnavailable()
    {
        int i;
        // Hides both markers and turns off the collider, so a hidden level cannot be hit by the
        // raycast in Update.
        for ( i = 0; i < 56; i++)
        {
            levelNumber[i].transform.GetChild(1).renderer.enabled = false;
            levelNumber[i].transform.GetChild(0).renderer.enabled = false;
            levelNumber[i].collider.enabled = false;
        }

        for (i = 0; i < 4; i++)
        {
            groupLocked[i].enabled = true;
            groupLogos[i].enabled = false;
        }
    }

    /// <summary>
    /// A group's logo shows once all of its 14 levels are done, and finishing it also writes a
    /// lasting flag that unlocks the next group. Because the flags are written before they are read
    /// below, finishing Trainee unlocks the second group in the same call. The last group writes no
    /// flag, since no group follows it.
    /// </summary>
    public void SetUnlockGroupLogo()
    {
        //TRAINEE
        if (SetAvailableGroup(1, 14))
        {
            PlayerPrefs.SetInt("Trainee", 1);
            groupLogos[0].enabled = true;
        }

        //SPECIALIST
        if (SetAvailableGroup(15, 28))
        {
            PlayerPrefs.SetInt("Specialist", 1);
            groupLogos[1].enabled = true;
        }

        //PROFESSIONAL
        if (SetAvailableGroup(29, 42))
        {
            PlayerPrefs.SetInt("Professional", 1);
            groupLogos[2].enabled = true;
        }

        //GRANDMASTER
        if (SetAvailableGroup(43, 56))
        {
            groupLogos[3].enabled = true;
        }

        //PierwszaGrupa zawsze odblokowana
        groupLocked[0].enabled = false;
            SetAvailableLevel(1, 14);

        //TRAINEE
        if (PlayerPrefs.GetInt("Trainee", 0) == 1)
        {
            groupLocked[1].enabled = false;
            SetAvailableLevel(15, 28);
        }

        //SPECIALIST
        if (PlayerPrefs.GetInt("Specialist", 0) == 1)
        {
            groupLocked[2].enabled = false;
            SetAvailableLevel(29, 42);
        }

        //PROFESSIONAL
        if (PlayerPrefs.GetInt("Professional", 0) == 1)
        {
            groupLocked[3].enabled = false;
            SetAvailableLevel(43, 56);
        }
    }

    //ustawianie jezeli grupa level jest ukonczona
    public bool SetAvailableGroup(int start, int stop)
    {
        // The range is inclusive; with (1, 14) and level 5 not done, it returns false at levelNo 5
        // without checking the rest.
        for (int levelNo = start; levelNo <= stop; levelNo++)
        {
            if (PlayerPrefs.GetInt("l" + levelNo, 0) != 1)//0-falsz; 1-prawda
                return false;
        }
        return true;
    }

    //ustawianie dostepnosci levelu progresu
    private void SetAvailableLevel(int start, int stop)
    {
        // Level numbers start at 1, so levelNo 15 maps to levelNumber[14]; enabling the collider
        // is what makes the level clickable.
        for (int levelNo = start; levelNo <= stop; levelNo++)
        {
            levelNumber[levelNo - 1].collider.enabled = true;

            if (PlayerPrefs.GetInt("l" + levelNo, 0) == 1)//0-falsz; 1-prawda
                levelNumber[levelNo - 1].transform.GetChild(1).renderer.enabled = true;
            else
                levelNumber[levelNo - 1].transform.GetChild(0).renderer.enabled = true;
        }
    }

    /// <summary>
    /// True when the current group is unlocked, read from whether its lock renderer is still on.
    /// </summary>
    public bool GroupStatus()
    {
        if (groupLocked[currentButton].enabled == true)
            return false;
        else
            return true;
    }

    public void Next()
    {
        SfxScript.Instance.PlaySound(SfxScript.Clips.zmianaGrupy);
        // Wraps forward, so 3 goes to 0; Prev wraps 0 to 3.
        if (currentButton < 3)
            currentButton++;
        else
            currentButton = 0;
        
    }

    public void Prev()
    {
        SfxScript.Instance.PlaySound(SfxScript.Clips.zmianaGrupy);
        if (currentButton > 0)
            currentButton--;
        else
            currentButton = 3;
    }


    public void PrepareGroupLevel()
    {
        // Only the current group's board is left active.
        for (int i = 0; i < 4; i++)
        {
            if (i == currentButton)
                boards[i].SetActiveRecursively(true);
            else
                boards[i].SetActiveRecursively(false);
        }
    }

    
    void FixedUpdate()
    {
        // Groups before the current one slide left, later ones slide right, and the current one
        // moves to the centre. Each step covers smoothDeltaTime * 16 of the remaining distance, so
        // at 0.02 s a step moves 0.32 of the way. Once a side button is within 0.01 of its slot it
        // is deactivated.
        for (int i = 0; i < 4; i++)
        {
            if (i < currentButton)
            {
                //przemieszczenie do x -12.5
                // Jezeli przemieszczenie jest proste to wykonujemy ruch
                if (Vector3.Distance(button[i].localPosition, lPos) > 0.01f)
                {
                    button[i].localPosition = Vector3.Lerp(button[i].localPosition, lPos, Time.smoothDeltaTime * lerpSpeed);
                    button[i].localScale = Vector3.Lerp(button[i].localScale, hideScale, Time.smoothDeltaTime * lerpSpeed);
                }
                else// W przypadku zakoczenia pulsowania wygaszamy obiekt
                {
                    if (button[i].gameObject.active == true)
                        button[i].gameObject.SetActiveRecursively(false);
                }
            }
            else if (i == currentButton)
            {
                // The current button is reactivated before it moves, because it may have been
                // switched off at a side slot.
                if (button[i].gameObject.active == false)
                    button[i].gameObject.SetActiveRecursively(true);


                //przemieszczenie na pozycje srodkowa
                if (Vector3.Distance(button[i].localPosition, defPos) > 0.01f)
                {
                    button[i].localPosition = Vector3.Lerp(button[i].localPosition, defPos, Time.smoothDeltaTime * lerpSpeed);
                    button[i].localScale = Vector3.Lerp(button[i].localScale, defScale, Time.smoothDeltaTime * lerpSpeed);
                }
            }
            else
            {
                //przemieszczenie do x 12.5
                if (Vector3.Distance(button[i].localPosition, rPos) > 0.01f)
                {
                    button[i].localPosition = Vector3.Lerp(button[i].localPosition, rPos, Time.smoothDeltaTime * lerpSpeed);
                    button[i].localScale = Vector3.Lerp(button[i].localScale, hideScale, Time.smoothDeltaTime * lerpSpeed);
                }
                else
                {
                    if (button[i].gameObject.active == true)
                        button[i].gameObject.SetActiveRecursively(false);
                }
            }
        }
    }


    void Update()
	{
        if (Input.GetMouseButtonDown(0))
        {
            // The press position is kept so the release can be compared with it to tell a click
            // from a swipe.
            mouseDown = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            mouseUp = Input.mousePosition;

            //v CHOOSE NEW LEVEL v
            if (Vector3.Distance(mouseUp, mouseDown) > tolerancjaPrzesuniecia)
                return;

            Ray ray = new Ray();
            ray = cam.ScreenPointToRay(Input.mousePosition);
            // RaycastAll returns every collider on the ray, and only enabled level colliders can
            // be among them, so locked levels are never chosen.
            RaycastHit[] hits = Physics.RaycastAll(ray);

            foreach (RaycastHit hit in hits)
            {
                // Any hit object whose name starts with 'l' is taken as a level; the rest of the
                // name must parse as an integer or int.Parse throws.
                if (hit.transform.name[0] == 'l')
                {
                    currentLevel = int.Parse(hit.transform.name.Substring(1));
                    SfxScript.Instance.PlaySound(SfxScript.Clips.wyborPoziomu);
					// Saves the group so the screen reopens on it next time.
					WriteLastActivGroup();
					
                    // From the Menu scene the music fades, the loader object is switched on, and
                    // this component is disabled so Update stops taking clicks; in other scenes
                    // the game script starts the level directly.
                    if (Application.loadedLevelName == "Menu")
                    {
						SfxScript.Instance.MusicFadeOut();
                        loadLevel.SetActiveRecursively(true);
                        enabled = false;
                    }
                    else
                    {
                        gameScript.PlayLevel();
                    }
                }
            }
            //^ CHOOSE NEW LEVEL ^
        }
    }
}
