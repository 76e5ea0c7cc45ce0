/*
 * Collects project-wide constants and a persisted purchase flag. Layer indices 8 to 15 each pair
 * with a bit mask, editor asset paths and a shader name are fixed strings, and ProductName with
 * Version builds a display string. IsBought derives a SHA-256 token from
 * iPhoneSettings.uniqueIdentifier plus a fixed salt; the setter stores it in PlayerPrefs under
 * "unlock" and the getter recomputes and compares it, so the flag survives restarts but a
 * different identifier yields a different token.
 */
using System;
using UnityEngine; 

public class GameConfig : MonoBehaviour {
	////////////////////////////////////////////////////////////////////////////////////////////////////////
	// GENERAL 
	
	public const int iDefault               = 0; 
	public const int iPathLayer             = 8; 
	public const int iWallLayer             = 9; 
	public const int i3DNPCLayer            = 10; 
	public const int i3DNPCIgnoreLayer      = 11; 
	public const int i3DNPCInvisibleLayer   = 12; 
	public const int iGUILayer              = 13; 
	public const int iGUIPauseLayer         = 14;
	public const int iPhotoLayer			= 15;
	
	/// <summary>
	/// Each mask sets only the bit of its layer, e.g. iPathLayer 8 gives kPathLayer 1 &lt;&lt; 8 =
	/// 256, so masks can be ORed to cover several layers.
	/// </summary>
	public const int kPathLayer             = 1 << iPathLayer; 
	public const int kWallLayer             = 1 << iWallLayer; 
	public const int k3DNPCLayer            = 1 << i3DNPCLayer; 
	public const int k3DNPCIgnoreLayer      = 1 << i3DNPCIgnoreLayer; 
	public const int k3DNPCInvisibleLayer   = 1 << i3DNPCInvisibleLayer; 
	public const int kGUILayer              = 1 << iGUILayer; 
	public const int kGUIPauseLayer         = 1 << iGUIPauseLayer; 
	public const int kPhotoLayer			= 1 << iPhotoLayer;
	
	////////////////////////////////////////////////////////////////////////////////////////////////////////
	// GRAPHICS, SOUNDS

	public static readonly string TextureDirectory = "Assets/Resources/Tex/"; 
	public static readonly string AnimationMeshes = "Assets/Resources/Meshes/"; 
	public static readonly string AnimationAssetsPath = "Assets/AnimationAssets/"; 
	public static readonly string AnimationEventsAssetPath = "Assets/iPhone Standard Assets/Scripts/AnimationEvents.cs"; 
	public static readonly string AnimationGlobalAssetPath = "Assets/AnimationAssets/GlobalAnimations.asset"; 
	public static readonly string Animation2DShader = "2D/Zbuf/UnlitAlpha"; 

	public static readonly string SoundsDirectory = "Assets/Resources/Sounds/"; 
	public static readonly string SoundAssetsPath = "Assets/SoundAssets/"; 
	public static readonly string SoundGlobalAssetPath = "Assets/SoundAssets/GlobalSoundLayers.asset"; 
	public static readonly string SoundEventsAsset = "Assets/iPhone Standard Assets/Scripts/SoundSystemEvents.cs"; 
	
	public static readonly string SubtitlesDirectory = "Assets/Resources/Subtitles/"; 
	public static readonly string SubtitlesAssetsPath = "Assets/SubtitlesAssets/"; 
	
	////////////////////////////////////////////////////////////////////////////////////////////////////////
	// GLOBAL SETTINGS

	public static string ProductName = "Skyline";
	
	/// <summary>
	/// Four components read by index 0 to 3 in GetVersionString; being a mutable static array, its
	/// entries can change at runtime.
	/// </summary>
	public static byte[] Version = new byte[] {1,0,0,0};
	public static string GetVersionString()
	{
		return String.Format("{0}, v{1}.{2}.{3}.{4}",ProductName,Version[0],Version[1],Version[2],Version[3]);
	}
	
	/// <summary>
	/// Cached result of the last get or set; the getter overwrites it every time, so it never skips
	/// the hash check.
	/// </summary>
	protected static bool isBought = false;
	
	public static bool IsBought
	{
		get
		{
			System.Security.Cryptography.SHA256 hashalg = new System.Security.Cryptography.SHA256Managed();
			string pass = iPhoneSettings.uniqueIdentifier + "UNLOCK_SALT_PLACEHOLDER";
			byte[] data = System.Text.Encoding.ASCII.GetBytes(pass);
			
			byte[] hash = hashalg.ComputeHash(data);
			string hashs = System.Convert.ToBase64String(hash);
			
			// The stored string is decoded and re-encoded before comparing, so it must be valid
			// Base64 or Convert.FromBase64String throws FormatException.
			if(hashs == System.Convert.ToBase64String(System.Convert.FromBase64String(PlayerPrefs.GetString("unlock"))))
			{
				isBought = true;
			}
			else
			{
				isBought = false;
			}
			
			return isBought;
		}
		
		set
		{
			// The field takes the new value first; true writes the token, while false deletes the
			// key so later gets fail the comparison and return false.
			isBought = value;
			
			if(isBought)
			{
				System.Security.Cryptography.SHA256 hashalg = new System.Security.Cryptography.SHA256Managed();
				string pass = iPhoneSettings.uniqueIdentifier + "UNLOCK_SALT_PLACEHOLDER";
				byte[] data = System.Text.Encoding.ASCII.GetBytes(pass);
				
				byte[] hash = hashalg.ComputeHash(data);
				string hashs = System.Convert.ToBase64String(hash);
				
				PlayerPrefs.SetString("unlock",hashs);
			}
			else
			{
				PlayerPrefs.DeleteKey("unlock");
			}
		}
	}
	
	///////////////
	// EVENTS
	

	public const int cutOpenMap = 2000; 
	/// <summary>
	/// Event ids run consecutively from 2000.
	/// </summary>
	public const int cutOpenTasks = 2001; 
	public const int cutDefaultHeroCant = 2002; 
	
	private void Start()
	{ 
	}
	
} // eof
