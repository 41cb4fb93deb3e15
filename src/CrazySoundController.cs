/*
 * Adds grenade and frozen sounds to the base sound controller. Those two types resolve to its own
 * sources, and every other type falls through to the base lookup.
 */
using UnityEngine;

public class CrazySoundController : SoundController {

	#region Clips
	
	public AudioClip clipGrenade;
	public AudioClip clipFrozen;

	AudioSource audioSourceGrenade;
	AudioSource audioSourceFrozen;

	#endregion

	#region Start
	
	/// <summary>
	/// Both sources are created before base.Start, so they already exist when the inherited start
	/// logic runs.
	/// </summary>
	protected override void Start () {
		audioSourceGrenade = AddAudio (clipGrenade, false, false, 1);
		audioSourceFrozen = AddAudio (clipFrozen, false, false, 1);

		base.Start ();
	}
		
	#endregion

	#region Overriden methods

	protected override AudioSource GetAudioSource (Constants.SOUND_TYPE type) {
		if (type == Constants.SOUND_TYPE.GRENADE) {
			return audioSourceGrenade;
		} else if (type == Constants.SOUND_TYPE.FROZEN) {
			return audioSourceFrozen;
		} else {
			// Any type other than these two is handled by the base class.
			return base.GetAudioSource (type);
		}
	}
	#endregion
}
