/*
 * Slides a hint panel between its starting position and a fixed on-screen position, optionally
 * fading a pause backdrop in and out with it. Show picks which child group to activate and sets a
 * flag, and FixedUpdate then eases the panel each physics step until it is within 0.1 units, where
 * it snaps and clears the flag. Hide reverses the slide and deactivates the backdrop only once the
 * panel is back.
 */
using UnityEngine;

public class HelpHintsScript : MonoBehaviour {
	
	public bool bRedNumbers, bParks;
	public GameObject numbers, parks;
	public Transform gamePauseBg;
	private bool blackOut = false;
	private Transform trans;
	private Vector3 showPos, hidePos;
	private bool bShow, bHide;
	private Color showColor, hideColor;
	private Material mat;
	
	void Awake() {
		PlayerPrefs.DeleteKey("helpHintsLock");
		
		// The backdrop is optional, and blackOut records whether one was assigned so that every
		// later backdrop step is skipped when it is absent.
		if(gamePauseBg != null)
			blackOut = true;
		
		if(blackOut) {
			mat = gamePauseBg.renderer.material;
			mat.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
			
			showColor = new Color(0.0f, 0.0f, 0.0f, 0.8f);
			hideColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		}
		trans = transform;
		
		// The scene position becomes the hidden position; the shown position keeps that z but uses
		// x 1 and y -19 with bRedNumbers, or y 0 without it.
		hidePos = trans.position;
		if(bRedNumbers)
			showPos = new Vector3(1, -19, hidePos.z);
		else
			showPos = new Vector3(1, 0, hidePos.z);
	}
	
	void OnEnable() {
		if(blackOut)
			mat.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
	}
		
	public void Show() {
		if(blackOut)
			gamePauseBg.gameObject.active = true;
		
		// bParks is checked first, so when both flags are set the parks group is shown and the
		// numbers are hidden.
		if(bParks) {
			if(numbers.active)
				numbers.SetActiveRecursively(false);
			if(parks.active == false)
				parks.SetActiveRecursively(true);
		}else if(bRedNumbers) {
			if(parks.active)
				parks.SetActiveRecursively(false);
			if(numbers.active == false)
				numbers.SetActiveRecursively(true);
		}
		
		bHide = false;
		bShow = true;
	}
			
	public void Hide() {
		bShow = false;
		bHide = true;
	}
	
	void FixedUpdate() {
		if(bShow){
			if(Vector3.Distance(trans.position, showPos) > 0.1f){
				trans.position = Vector3.Lerp(trans.position, showPos, Time.smoothDeltaTime*4);
				if(blackOut)
					if(mat.color.a < 0.7f)
						mat.color = Color.Lerp(mat.color, showColor, Time.smoothDeltaTime*4);
			}else{
				trans.position = showPos;
				bShow = false;
			}
		}else if(bHide){
			if(Vector3.Distance(trans.position, hidePos) > 0.1f){
				trans.position = Vector3.Lerp(trans.position, hidePos, Time.smoothDeltaTime*4);
				if(blackOut)
					if(mat.color.a > 0.0f)
						mat.color = Color.Lerp(mat.color, hideColor, Time.smoothDeltaTime*4);
			}else{
				trans.position = hidePos;
				bHide = false;
				if(blackOut)
					gamePauseBg.gameObject.active = false;
			}
		}
		
	}
}
