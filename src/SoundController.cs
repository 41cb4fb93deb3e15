using UnityEngine;

// Responsible for controlling sounds in GameScene
public class SoundController : MonoBehaviour
{
    [Header("Clips")]
    public AudioClip clipFlap;              // Jump
    public AudioClip clipPickGem;           // Gain gem
    public AudioClip clipDie;               // Player dies
    public AudioClip clipPass;              // Player pass
    public AudioClip clipBackground;        // Background music

    AudioSource audioSourceFlap, audioSourcePickGem, audioSourceDie, audioSourcePass, audioSourceBackground;

    // Helper method to add audioClip to gameObject
    public AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol)
    {
        // Each call adds a separate AudioSource, so different sounds can overlap without cutting
        // each other off.
        AudioSource newAudio = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        newAudio.clip = clip;
        newAudio.loop = loop;
        newAudio.playOnAwake = playAwake;
        newAudio.volume = vol;
        return newAudio;
    }

    // Add audioSource to gameObject
    protected virtual void Start()
    {
        audioSourceFlap = AddAudio(clipFlap, false, false, 1f);                         // Flap, pass, and die - there is only small delay, no repetition within a short time 
        audioSourcePickGem = AddAudio(clipPickGem, false, false, 1f);                   // Pick gem
        audioSourceDie = AddAudio(clipDie, false, false, 1f);                           // Should not be loop
        audioSourcePass = AddAudio(clipPass, false, false, 0.8f);

        // The background source is always created and played; when sound is off it plays at volume
        // 0, so GetAudioSource never returns null for it.
        if (MenuSoundController.backgroundSoundStatus)                                  // If background sound's status is on then
        {
            audioSourceBackground = AddAudio(clipBackground, true, true, 0.6f);         // Play background sound and loop it
        }
        else                                                                            // Else don't play background sound
        {
            audioSourceBackground = AddAudio(clipBackground, true, true, 0f);           // Play background sound and loop it, but no volume
        }
        PlaySound(Constants.SOUND_TYPE.GAME_BACKGROUND);
    }

    // Play sound effect based on params
    public void PlaySound(Constants.SOUND_TYPE type)
    {
        // An unknown type makes GetAudioSource return null, and calling Play on it throws.
        GetAudioSource(type).Play();
    }

    // Called in PlaySound()
    protected virtual AudioSource GetAudioSource(Constants.SOUND_TYPE type)
    {
        if (type == Constants.SOUND_TYPE.FLAP)
        {
            return audioSourceFlap;
        }
        else if (type == Constants.SOUND_TYPE.PICK_GEM)
        {
            return audioSourcePickGem;
        }
        else if (type == Constants.SOUND_TYPE.DIE)
        {
            return audioSourceDie;
        }
        else if (type == Constants.SOUND_TYPE.PASS)
        {
            return audioSourcePass;
        }
        else if (type == Constants.SOUND_TYPE.GAME_BACKGROUND)
        {
            return audioSourceBackground;
        }
        return null;
    }
}
