/*
 * Runs once at wake-up and adjusts menu pieces only on screens with an exact 3:2 aspect ratio;
 * other ratios are left untouched. In the Menu scene every otherScale item is enlarged. Other
 * scenes use four otherScale entries, stretching the first two wider and the last two taller. Back
 * buttons move to a shared spot, except "!!back_instr". Rope renderers are hidden, and in Menu
 * four otherTrans items shift upward.
 */
using UnityEngine;

public class MenuCustomizerScript : MonoBehaviour 
{
	/// <summary>
	/// These values index otherTrans, so its first four entries must be in this order.
	/// </summary>
	private enum OtherObjects { play, options, instructions, shopHints };
	public Transform[] boards;
	public Transform[] otherScale;
	public Transform[] backButton;
	public Renderer[] ropeTrans;
	public Transform[] otherTrans;
	public Transform[] itemsTransForStandalone;
	public Renderer[] itemsRendForStandalone;
	
	private Vector3 toScale;
	private Vector3 toMoreScale;
	private Vector3 toPosBackButton;
	
	private Vector3 toScaleNawi;
	private Vector3 toScaleLook;
	
	void Awake () 
	{
		if((float)Screen.width / (float)Screen.height == 1.5f)
		{
		toScale = new Vector3(1.18f, 1.18f, 1);
		toMoreScale = new Vector3(1.3f, 1.3f, 1);
		
		toScaleNawi = new Vector3(1.3f, 1, 1);
		toScaleLook = new Vector3(0.8f, 1.1f, 1);
		
		toPosBackButton = new Vector3(0f, -11.5f, -2f);
		
		foreach(Transform tr in boards)
			tr.localScale = toScale;
		
		if(Application.loadedLevelName == "Menu")
			foreach(Transform tr in otherScale)
				tr.localScale = toMoreScale;
		else
		{
			otherScale[0].localScale = toScaleNawi;
			otherScale[1].localScale = toScaleNawi;
			otherScale[2].localScale = toScaleLook;
			otherScale[3].localScale = toScaleLook;
		}
		
		foreach(Transform tr in backButton)
			if(tr.name == "!!back_instr")
				{
				tr.localScale = new Vector3(0.7564102f,0.7564102f,1f);
				tr.localPosition = new Vector3(-12.6f, -8.6f, -2.1f);	
				}
			else
				tr.localPosition = toPosBackButton;
		
		foreach(Renderer r in ropeTrans)
			r.enabled = false;
		if(Application.loadedLevelName == "Menu")
		{
			// Play, options and instructions rise 2 units, while the shop hints rise 2.5.
			otherTrans[(int)OtherObjects.play].localPosition += new Vector3(0,2f,0);
			otherTrans[(int)OtherObjects.options].localPosition += new Vector3(0,2f,0);
			otherTrans[(int)OtherObjects.instructions].localPosition += new Vector3(0,2f,0);
			otherTrans[(int)OtherObjects.shopHints].localPosition += new Vector3(0,2.5f,0);
		}
	}
	}
}
