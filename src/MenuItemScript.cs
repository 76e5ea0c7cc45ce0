/*
 * Slides a menu element between two local positions: Show or Hide picks a target, FixedUpdate
 * eases toward it each physics step, and EndingLerp, invoked after delay, stops the motion. Show
 * enables the child collider and Hide disables it.
 */
using UnityEngine;

public class MenuItemScript : MonoBehaviour
{
	private void Start()
	{
		this.bShow = false;
		this.bHide = false;
		this.trans = base.transform;
		// On a 3:2 screen (for example 480x320) with delayHintsShop set, the show position is
		// raised 2.5 units once.
		if ((float)Screen.width / (float)Screen.height == 1.5f && this.delayHintsShop)
		{
			this.showPos += new Vector3(0f, 2.5f, 0f);
		}
		this.delayHintsShop = false;
	}

	public void Show()
	{
		// The flag is used once, so only the first Show waits 0.3 seconds; Hide cancels that
		// pending call.
		if (this.delayHintsShop)
		{
			this.delayHintsShop = false;
			base.Invoke("Show", 0.3f);
			return;
		}
		this.collChild.enabled = true;
		this.bHide = false;
		this.bShow = true;
		// Cancelling first keeps an earlier timer from ending the new slide early.
		base.CancelInvoke("EndingLerp");
		base.Invoke("EndingLerp", this.delay);
	}

	public void Hide()
	{
		this.collChild.enabled = false;
		this.bShow = false;
		this.bHide = true;
		this.delayHintsShop = false;
		base.CancelInvoke("Show");
		base.CancelInvoke("EndingLerp");
		base.Invoke("EndingLerp", this.delay);
	}

	private void FixedUpdate()
	{
		if (this.bShow)
		{
			this.trans.localPosition = Vector3.Lerp(this.trans.localPosition, this.showPos, Time.smoothDeltaTime * this.speed);
		}
		if (this.bHide)
		{
			// Hiding eases with speed plus 2, so it settles faster than showing.
			this.trans.localPosition = Vector3.Lerp(this.trans.localPosition, this.hidePos, Time.smoothDeltaTime * (this.speed + 2f));
		}
	}

	private void EndingLerp()
	{
		this.bShow = false;
		this.bHide = false;
	}

	public Vector3 showPos;

	public Vector3 hidePos;

	public float delay;

	public float speed;

	public Collider collChild;

	public bool delayHintsShop;

	private Transform trans;

	private bool bShow;

	private bool bHide;
}
