using UnityEngine;

/// <summary>
/// Plays the game's music and sounds and lives across scenes: the menu and gameplay music share one
/// source, the running loop has its own, and the effects play as one-shots on a third.
/// </summary>
public class StartUpSoundController_Script : MonoBehaviour {

	public AudioSource musicSource;
	public AudioSource runningSource;
	public AudioSource effectSource;

	public AudioClip menuBGMusic;
	public AudioClip gamePlayBGMusic;
	public AudioClip runningMusic;
	public AudioClip buttonSound;
	public AudioClip faultSound;
	public AudioClip collisionSound;
	public AudioClip jumpSound;
	public AudioClip fallSound;

	public virtual void Awake () 
	{
		DontDestroyOnLoad(gameObject);
	}

	// Every gallery button asks for the menu music, so a tune that already plays is left alone.
	public virtual void PlayMusic (AudioClip music) 
	{
		if (musicSource.clip == music && musicSource.isPlaying)
			return;
		musicSource.clip = music;
		musicSource.loop = true;
		musicSource.Play();
	}

	public virtual void setMenuBGMusic () 
	{
		PlayMusic(menuBGMusic);
	}

	public virtual void setGamePlayBGMusic () 
	{
		PlayMusic(gamePlayBGMusic);
	}

	public virtual void pauseGamePlayBGMusic () 
	{
		musicSource.Pause();
	}

	public virtual void setRunningMusic () 
	{
		runningSource.clip = runningMusic;
		runningSource.loop = true;
		runningSource.Play();
	}

	public virtual void setRunningMusicPause () 
	{
		runningSource.Pause();
	}

	public virtual void playButtonSound () 
	{
		effectSource.PlayOneShot(buttonSound);
	}

	public virtual void playFaultSound () 
	{
		effectSource.PlayOneShot(faultSound);
	}

	public virtual void playCollisionSound () 
	{
		effectSource.PlayOneShot(collisionSound);
	}

	public virtual void playJumpSound () 
	{
		effectSource.PlayOneShot(jumpSound);
	}

	public virtual void playFallSound () 
	{
		effectSource.PlayOneShot(fallSound);
	}

	// The music button switches all of the controller's sound on and off.
	public virtual void soundVolumeInc () 
	{
		SetVolume(1);
	}

	public virtual void soundVolumeDec () 
	{
		SetVolume(0);
	}

	public virtual void SetVolume (float volume) 
	{
		musicSource.volume = volume;
		runningSource.volume = volume;
		effectSource.volume = volume;
	}
}
