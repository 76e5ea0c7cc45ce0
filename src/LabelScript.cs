/*
 * Shows a floating digit in one of three colours and keeps it facing the main 3D camera. SetColor
 * cancels any pending colour change and schedules a new one after the delay. The chosen Show
 * method enables one renderer, plays a sound and restarts Zooming. Zooming sets toScale while
 * FixedUpdate lerps the parent's scale toward it. Red keeps pulsing until another colour clears
 * bRedAnim.
 */
using UnityEngine;
using System.Collections;

public class LabelScript : MonoBehaviour {
	
	public enum DigitColor { blue, green, red };
	
	public Transform trans, parent;
	public Transform cam;
	/// <summary>
	/// The Show methods treat index 0 as blue, 1 as green and 2 as red.
	/// </summary>
	public Renderer[] colorDigit;
	
	private bool bZoom = false;
	private bool bRedAnim = false;
	private Vector3 toScale;
	private float speed;
	private float delay;
	
	void Awake() {
		trans = transform;
		parent = trans.parent;
		cam = GameObject.Find("Main Camera 3D").transform;
	}
	
	public void SetColor(float delay, DigitColor color) {
		// Cancelling all three first means only the latest SetColor call takes effect, whatever
		// colour earlier calls chose.
		CancelInvoke("ShowBlue");
		CancelInvoke("ShowGreen");
		CancelInvoke("ShowRed");
				
		if(color == DigitColor.blue) {
			Invoke("ShowBlue", delay);
		}
		if(color == DigitColor.green) {
			Invoke("ShowGreen", delay);	
		}
		if(color == DigitColor.red) {
			Invoke("ShowRed", delay);
		}
	}
		
	void ShowBlue() {
		SfxScript.Instance.PlaySound(SfxScript.Clips.pojawienieCyfry);
		bRedAnim = false;
		
		colorDigit[1].enabled = false;
		colorDigit[2].enabled = false;
		colorDigit[0].enabled = true;
		
		StopCoroutine("Zooming");
		StartCoroutine("Zooming");
	}
	
	void ShowGreen() {
		SfxScript.Instance.PlaySound(SfxScript.Clips.zmianaKoloruCyfryPozytywnie);
		bRedAnim = false;
		
		colorDigit[0].enabled = false;
		colorDigit[2].enabled = false;
		colorDigit[1].enabled = true;
		
		StopCoroutine("Zooming");
		StartCoroutine("Zooming");
	}
	
	void ShowRed() {
		SfxScript.Instance.PlaySound(SfxScript.Clips.zmianaKoloruCyfryNegatywnie);
		bRedAnim = true;
		
		colorDigit[0].enabled = false;
		colorDigit[1].enabled = false;
		colorDigit[2].enabled = true;
		
		StopCoroutine("Zooming");
		StartCoroutine("Zooming");
	}
	
	IEnumerator Zooming() {
		delay = 0.1f; speed = 8.0f;
		bool b = true;
		
		do {		
			bZoom = true;
			toScale = new Vector3(1.5f, 1.5f, 1.5f);
			yield return new WaitForSeconds(delay);
			
			toScale = new Vector3(1, 1, 1);
			yield return new WaitForSeconds(delay);
			bZoom = false;
			
			if(bRedAnim) {
				// On the first red pass, speed drops to 2.0, holds lengthen to 0.5 seconds, and
				// there is one extra 0.3 second pause; later passes keep those values.
				if(b) {
					b = false;
					speed = 2.0f;
					delay = 0.5f;
					yield return new WaitForSeconds(0.3f);
				}
			}
		}while(bRedAnim);
		
		// After the loop toScale is 1, so the parent is snapped to unit scale.
		parent.localScale = toScale;
	}
	
	void FixedUpdate() {	
		trans.LookAt(cam.position, cam.up);
		
		if(bZoom) {
			parent.localScale = Vector3.Lerp(parent.localScale, toScale, Time.smoothDeltaTime*speed);
		}
	}
}
