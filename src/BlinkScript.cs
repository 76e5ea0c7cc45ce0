/*
 * Toggles the renderer's visibility on every 31st fixed step, and hides it when disabled.
 */
using UnityEngine;

public class BlinkScript : MonoBehaviour 
{
	Transform trans;
	Renderer rend;
	
	int tmp = 0;
	
	void Awake()
	{
		trans = transform;
		rend = renderer;
	}
	
	void OnDisable()
	{
		rend.enabled = false;
	}
	
	void FixedUpdate()
	{
		if(tmp++ >= 30)
		{
			tmp = 0;
			
			rend.enabled = !rend.enabled;
		}
	}
}
