/*
 * Blinks the first child's renderer, on for 0.3 s and off for 0.8 s, for as long as StartAnim's
 * flag holds.
 */
using UnityEngine;
using System.Collections;

public class ResetAnimScript : MonoBehaviour
{
	public Transform trans;
	public Transform childTrans;
	private bool bStart;
	
	void Awake ()
	{
		bStart = false;
		trans = transform;
		childTrans = trans.GetChild( 0 );
	}

	public void StartAnim()
	{
		bStart = true;
		StartCoroutine( "LightOn" );
	}
	
	public void StopAnim()
	{
		bStart = false;
	}
	
	IEnumerator LightOn()
	{
		// The flag is checked only after a full cycle, so StopAnim lets the current blink finish
		// and leaves the renderer off.
		do
		{
			childTrans.renderer.enabled = true;
			yield return new WaitForSeconds( 0.3f );
			childTrans.renderer.enabled = false;
			yield return new WaitForSeconds( 0.8f );
		}while( bStart );
	}
}
