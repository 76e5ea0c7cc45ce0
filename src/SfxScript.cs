/*
 * Plays sound effects and background music for the other scripts through the static Instance that
 * Awake sets. The preferences "sound" and "music" switch each on or off, counting as on while
 * unset; MusicFadeOut starts a fade in FixedUpdate that ends with the music stopped.
 */
using UnityEngine;

public class SfxScript : MonoBehaviour
{
	public static SfxScript Instance;
	
	public enum Clips
	{
		pojawienieCyfry,
		zmianaKoloruCyfryPozytywnie,
		zmianaKoloruCyfryNegatywnie,
		zmianaGrupy,
		wyborPoziomu,
		wyborPoziomuMarmur,
		przyciskWybor,
		przyciskBack,
		przyciskZatwierdzenie,
		poprawneUlozenie,
		cyfryWarunki,
		tryby1,
		tryby2,
		tryby3,
		tryby4
	}
	
	// One clip for each of Clips, in its order.
	public AudioClip[] clips;
	public AudioSource dzwieki;
	public AudioSource muzyka;
	
	private bool bWyciszMuzyke;
	
	void Awake()
	{
		Instance = this;
	}
	
	void Start()
	{
		SetMusic();
	}
	
	public void PlaySound(Clips clip)
	{
		if(PlayerPrefs.GetInt("sound", 1) == 1)
			dzwieki.PlayOneShot(clips[(int)clip]);
	}
	
	public void SetMusic()
	{
		if(PlayerPrefs.GetInt("music", 1) == 1)
		{
			if(!muzyka.isPlaying)
				muzyka.Play();
		}
		else
			muzyka.Stop();
	}
	
	public void SetSound()
	{
		if(PlayerPrefs.GetInt("sound", 1) == 0)
			dzwieki.Stop();
	}
	
	public void MusicFadeOut()
	{
		bWyciszMuzyke = true;
	}
	
	void FixedUpdate()
	{
		if(bWyciszMuzyke)
		{
			// At 2 volume units per second of smoothDeltaTime, a volume of 1 reaches 0 after half
			// a second.
			muzyka.volume -= Time.smoothDeltaTime * 2;
			if(muzyka.volume <= 0)
			{
				muzyka.volume = 0;
				muzyka.Stop();
				bWyciszMuzyke = false;
			}
		}
	}
}
