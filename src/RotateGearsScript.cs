/*
 * Spins the gears about z for half a second after each RotateGears call, a new call restarting
 * that window; forward false reverses every gear, at speed degrees per second.
 */
using UnityEngine;

public class RotateGearsScript : MonoBehaviour
{
	public Transform[] gears;
	public float speed;
	
	private float kierunek;
	private float czasKonca;
	
	public void RotateGears(bool forward)
	{
		kierunek = forward ? 1.0f : -1.0f;
		czasKonca = Time.time + 0.5f;
	}
	
	void FixedUpdate()
	{
		if(Time.time > czasKonca)
			return;
		
		for(int i = 0; i < gears.Length; i++)
		{
			// Neighbouring gears turn opposite ways.
			Vector3 obrot = gears[i].rotation.eulerAngles;
			obrot.z += (i % 2 == 0 ? speed : -speed) * kierunek * Time.smoothDeltaTime;
			gears[i].rotation = Quaternion.Euler(obrot);
		}
	}
}
