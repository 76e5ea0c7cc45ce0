/*
 * Unloads unused assets on wake; the five material fields keep those materials referenced.
 */
using UnityEngine;

public class PrepareAtlasesScript : MonoBehaviour
{
	public Material m1;
	public Material m2;
	public Material m3;
	public Material m4;
	public Material m5;
	
	void Awake()
	{
		Resources.UnloadUnusedAssets();
	}
}
