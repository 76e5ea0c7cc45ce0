/*
 * Fades the logo's material alpha from 0 to opaque and then disables itself; if the renderer is
 * already on when enabled, the fade is skipped.
 */
using UnityEngine;

public class LightGroupLogoScript : MonoBehaviour {
	
	private Transform trans;
	private Material mat;
	private Color toColor;
	
	void OnEnable() {
		trans = transform;
		
		if(trans.renderer.enabled){
			this.enabled = false;
			return;
		}
	}
	
	void Start () {
		trans = transform;
		mat = trans.renderer.material;
		
		mat.color = new Color(1, 1, 1, 0.0f);
		trans.renderer.enabled = true;
		
		// A target alpha of 1.1 lets the lerp pass 1.0, which is what ends the fade.
		toColor = new Color(1, 1, 1, 1.1f);
		
	}
	
	void FixedUpdate () {
		if(mat.color.a < 1.0f)
			mat.color = Color.Lerp(mat.color, toColor, Time.smoothDeltaTime);
		else
			this.enabled = false;
	}
}
