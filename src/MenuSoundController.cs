/*
 * Creates and plays the menu's looping background music. The static backgroundSoundStatus decides
 * whether the music starts audible and which button sprite is shown. MenuButtonController later
 * flips that status and changes the volume through GetAudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuSoundController : MonoBehaviour {
	/// <summary>
	/// Static, so the on/off choice carries across scene loads within a session.
	/// </summary>
	public static bool backgroundSoundStatus = true;

	#region Clips
	
	[Header("Clips")]
	public AudioClip clipBackground;
	
	AudioSource audioSourceBackground;
	
	#endregion
	
	// Add sound components to play our voices.
	public AudioSource AddAudio (AudioClip clip, bool loop, bool playAwake, float vol) {
		// Each call attaches a new AudioSource to this object.
		AudioSource newAudio = gameObject.AddComponent (typeof (AudioSource)) as AudioSource;
		
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		
		return newAudio;
	}
		
	#region Start
	
	void Start () {
		if (backgroundSoundStatus == true) {
			// The source is always created and played; when sound is off its volume is 0, so
			// toggling only needs to change the volume.
			audioSourceBackground = AddAudio (clipBackground, true, true, 1f);

			MenuGlobal.menuCanvasController.btnSoundOnOff.image.sprite = MenuGlobal.menuCanvasController.spriteSoundOn;
		} else {
			audioSourceBackground = AddAudio (clipBackground, true, true, 0);	

			MenuGlobal.menuCanvasController.btnSoundOnOff.image.sprite = MenuGlobal.menuCanvasController.spriteSoundOff;	
		}

		PlaySound (Constants.SOUND_TYPE.MENU_BACKGROUND);
	}
	
	#endregion

	public void PlaySound (Constants.SOUND_TYPE type)
	{
		GetAudioSource (type).Play ();
	}
	
	public AudioSource GetAudioSource (Constants.SOUND_TYPE type)
	{
		// Only a background source exists here, so every type resolves to it.
		if (type == Constants.SOUND_TYPE.MENU_BACKGROUND) {
			return audioSourceBackground;
		} else {
			return audioSourceBackground;
		}
	}
}
