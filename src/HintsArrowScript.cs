/*
 * Bobs an object along local y, adding step every physics step and reversing it whenever y leaves
 * the band from start down to start minus range.
 */
using UnityEngine;

public class HintsArrowScript : MonoBehaviour {
	
	public Vector3 range, step;
	private Transform trans;
	private Vector3 defPos, targetPos;
	
	
	void Start () {
		trans = transform;
		defPos = transform.localPosition;
		targetPos = defPos - range;
	}
	
	void FixedUpdate () {
		trans.localPosition += step;
		
		if(trans.localPosition.y < targetPos.y)
			step = -step;
		else if(trans.localPosition.y > defPos.y)
			step = -step;
	}
}
