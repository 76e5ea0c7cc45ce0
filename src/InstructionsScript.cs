/*
 * Pages through a row of instruction panels and slides the whole board on and off screen. Next and
 * Prev change currentInstruction and toggle the arrow renderers. FixedUpdate then eases every
 * panel each step: panels before the current one go left, panels after it go right, and both kinds
 * shrink to a thin sliver and are deactivated once in place. Show and Hide set the slide flags,
 * and bActivGest turns true only after the board reaches its shown position. On screens with a 3:2
 * aspect ratio they also start a scale zoom, which Update runs each frame.
 */
using UnityEngine;

public class InstructionsScript : MonoBehaviour {
	
	public Transform[] button;
	public GameObject przyciskBack;
	public GameObject rightArrowBlink;
	public int currentInstruction;
	public Renderer leftArrow, rightArrow;
	public bool bActivGest = false;
	private Transform trans;
	private Vector3 defPos, lPos, rPos;
	private Vector3 defScale, hideScale;
	private Vector3 showPos, hidePos;
	private bool bShow, bHide;
	private float lerpSpeed = 16.0f;
	
	private bool zoomInInstr=false;
	private bool zoomOutInstr=false;
	private Vector3 zoomScaleIn = new Vector3(1.56f, 1.56f, 1);
	private Vector3 zoomScaleOut = new Vector3(1.18f, 1.18f, 1);

	void Start () {
		trans = transform;
		defPos = new Vector3(0, 0, -1);
		defScale = Vector3.one;
		
		lPos = new Vector3(-12.5f, -0.0f, -1.0f);
		rPos = new Vector3(12.5f, -0.0f, -1.0f);
		hideScale = new Vector3(0.1f, 1, 1);
		
		currentInstruction = 0;
		
		hidePos = trans.position;
		showPos = new Vector3(1, 0, -19);
		
		bActivGest = false;
	}
	
	public void Next() {
		// At the last index the call plays no sound and leaves the index unchanged, though the
		// arrows are still re-evaluated.
		if(currentInstruction < button.Length - 1) {
			SfxScript.Instance.PlaySound(SfxScript.Clips.zmianaGrupy);
			currentInstruction++;
		}
		
		// The left and the right arrow are set apart, so a middle page shows both.
		if(currentInstruction == 0)
			leftArrow.enabled = false;
		else if(currentInstruction == 1)
			leftArrow.enabled = true;
		// The right arrow is re-enabled only on reaching the second-last page; with four panels,
		// stepping back from index 3 to 2 matches Length-2 and shows it again.
		if(currentInstruction == button.Length-1)
			rightArrow.enabled = false;
		else if(currentInstruction == button.Length-2)
			rightArrow.enabled = true;		
	}
	
	public void Prev() {
		if(currentInstruction > 0) {
			SfxScript.Instance.PlaySound(SfxScript.Clips.zmianaGrupy);
			currentInstruction--;
		}
		
		if(currentInstruction == 0)
			leftArrow.enabled = false;
		else if(currentInstruction == 1)
			leftArrow.enabled = true;
		if(currentInstruction == button.Length-1)
			rightArrow.enabled = false;
		else if(currentInstruction == button.Length-2)
			rightArrow.enabled = true;		
	}
	
	public void Show() {
		currentInstruction = 0;
		// Show always restarts on the first page, so only the right arrow is visible at first.
		leftArrow.enabled = false; rightArrow.enabled = true;
		bHide = false;
		bShow = true;
		
		// The exact float comparison matches only resolutions whose ratio is exactly 1.5, such as
		// 960 by 640.
		if((float)Screen.width / (float)Screen.height == 1.5f)
		{
			// Clearing the opposite zoom keeps Update from lerping the scale toward both targets
			// in the same frame.
			if(zoomOutInstr)
				zoomOutInstr=false;
		
			zoomInInstr = true;
			
		}
	}
	
	public void Hide() {
		// Gestures are switched off as soon as hiding starts, not when the slide ends.
		bActivGest = false;
		bShow = false;
		bHide = true;
		
		if((float)Screen.width / (float)Screen.height == 1.5f)
		{
			if(zoomInInstr)
				zoomInInstr=false;
		
			zoomOutInstr = true;		
		}
	}
	
	void FixedUpdate() {
		for(int i = 0; i < button.Length; ++i) {
			if(i < currentInstruction) {
				// A panel is deactivated only after it gets within 0.01 of its side position, so
				// it stays visible while sliding out.
				if(Vector3.Distance(button[i].localPosition, lPos) > 0.01f) {
					button[i].localPosition = Vector3.Lerp(button[i].localPosition, lPos, Time.smoothDeltaTime*lerpSpeed);
					button[i].localScale = Vector3.Lerp(button[i].localScale, hideScale, Time.smoothDeltaTime*lerpSpeed);
				}
				else {
					button[i].gameObject.SetActiveRecursively(false);
				}
			}
			else if(i == currentInstruction) {
				// The current panel is reactivated on every step, so a panel that was switched off
				// comes back as soon as it becomes current.
				button[i].gameObject.SetActiveRecursively(true);
				if(Vector3.Distance(button[i].localPosition, defPos) > 0.01f) {
					button[i].localPosition = Vector3.Lerp(button[i].localPosition, defPos, Time.smoothDeltaTime*lerpSpeed);
					button[i].localScale = Vector3.Lerp(button[i].localScale, defScale, Time.smoothDeltaTime*lerpSpeed);
				}
			}
			else {
				if(Vector3.Distance(button[i].localPosition, rPos) > 0.01f) {
					button[i].localPosition = Vector3.Lerp(button[i].localPosition, rPos, Time.smoothDeltaTime*lerpSpeed);
					button[i].localScale = Vector3.Lerp(button[i].localScale, hideScale, Time.smoothDeltaTime*lerpSpeed);
				}
				else {
					button[i].gameObject.SetActiveRecursively(false);
				}
			}
		}
		
		if(bShow){
			if(Vector3.Distance(trans.position, showPos) > 0.1f){
				trans.position = Vector3.Lerp(trans.position, showPos, Time.smoothDeltaTime*4);
			}else{
				bShow = false;
				trans.position = showPos;
				// bActivGest is set only here, after the snap to the shown position.
				bActivGest = true;
			}
		}else if(bHide){
			// Hiding uses a looser 0.2 threshold than the 0.1 used for showing.
			if(Vector3.Distance(trans.position, hidePos) > 0.2f){
				trans.position = Vector3.Lerp(trans.position, hidePos, Time.smoothDeltaTime*4 );
			}else{
				bHide = false;
				trans.position = hidePos;
			}
		}
		
	}

	void Update()
	{
		if(zoomInInstr)
		{
			trans.localScale = Vector3.Lerp(trans.localScale, zoomScaleIn, Time.smoothDeltaTime*4);
			// Once within 0.002 of the target, the scale snaps to it exactly and the zoom flag
			// clears.
			if(Vector3.Distance( trans.localScale, zoomScaleIn)<0.002f)
			{
				trans.localScale = zoomScaleIn;
				zoomInInstr = false;
				
			}
		}
		if(zoomOutInstr)
		{
			trans.localScale = Vector3.Lerp(trans.localScale, zoomScaleOut, Time.smoothDeltaTime*4);
			if(Vector3.Distance( trans.localScale, zoomScaleOut)<0.002f)
			{
				trans.localScale = zoomScaleOut;
				zoomOutInstr = false;
				
			}

		}
	}
}
