// Stand-in for the 2D animation library's sprite animation: nothing is drawn; it keeps the frame shown.
using System;
using UnityEngine;

public class Animation2D : MonoBehaviour
{
	public Transform trans;
	public int frameCount = 2;

	public int CurrentFrame { get; private set; }

	public void InitAnimationMesh()
	{
		if (trans == null)
			trans = transform;
	}

	public void SetFrame(int frame)
	{
		CurrentFrame = Math.Clamp(frame, 0, frameCount - 1);
	}

	// Shows the frame at that share of the frame count.
	public void SetProgress(float progress)
	{
		SetFrame((int)(progress * frameCount));
	}
}
