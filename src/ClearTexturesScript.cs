/*
 * Removes the main texture from every material in the game script's materials array and from the
 * atlases array when the scene starts.
 */
using UnityEngine;

public class ClearTexturesScript : MonoBehaviour
{
	public GameScript gameScript;
	public Material[] atlases;
	
	// Use this for initialization
	void Start()
	{
		Debug.Log("Czyszczenie textur!");
		for(int i = 0; i < gameScript.materials.Length; i++)
		{
			gameScript.materials[i].mainTexture = null;
		}
		Debug.Log("Czyszczenie atlasow!");
		for(int i = 0; i < atlases.Length; i++)
		{
			atlases[i].mainTexture = null;
		}
	}
}
