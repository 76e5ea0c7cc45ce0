/*
 * Fades in a dark overlay and brings the caption for the stored language to full opacity, then
 * loads the named level once the overlay's alpha reaches 0.8.
 */
using UnityEngine;

public class LoadLevelScript : MonoBehaviour {
	
	public string nameLoadingLevel;
	private Transform trans;
	private Color toColor, toColorLoading;
	private Material mat, matLoading;
	
	void Awake() {
		trans = transform;
		
		mat = trans.renderer.material;
		mat.color = new Color(0, 0, 0, 0);
		toColor = new Color(0, 0, 0, 0.9f);
		
		// Children 0, 1 and 2 are used for the English, German and Polish flags; the flags are
		// checked in that order and the first equal to 1 wins.
		if(PlayerPrefs.GetInt("english") == 1)
			matLoading = trans.GetChild(0).renderer.material;
		else if(PlayerPrefs.GetInt("german") == 1)
			matLoading = trans.GetChild(1).renderer.material;
		else if(PlayerPrefs.GetInt("polish") == 1 )
			matLoading = trans.GetChild(2).renderer.material;
		
		toColorLoading = new Color(matLoading.color.r, matLoading.color.g, matLoading.color.b, 1f);
		matLoading.color = new Color(matLoading.color.r, matLoading.color.g, matLoading.color.b, 0.3f);
	}
	
	void FixedUpdate() {
		// The overlay's target is 0.9, so the lerp reaches the 0.8 threshold that triggers
		// loading.
		if(mat.color.a < 0.8f) {
			mat.color = Color.Lerp(mat.color, toColor, Time.smoothDeltaTime*3);
			matLoading.color = Color.Lerp(matLoading.color, toColorLoading, Time.smoothDeltaTime*3);
		}
		else
			Application.LoadLevel(nameLoadingLevel);
	}
}
