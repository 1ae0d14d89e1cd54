using UnityEngine;

public class MenuSoundManager : MonoBehaviour
{
	public static MenuSoundManager instance;
	public AudioSource Music;
	public AudioSource SFX;

	void Awake ()
	{
		instance = this;
	}

	public void ToggleMusic (Enums.Window window)
	{
		Music.mute = !GameInfo.MusicEnabled;
	}

	public void ToggleSFX (Enums.Window window)
	{
		SFX.mute = !GameInfo.SFXEnabled;
	}

	/// Silences the music while an ad or a share is up, and gives it back after.
	public void ToggleMusicForAD (bool on)
	{
		// Muted unless on is true and music is enabled, so on false always mutes.
		Music.mute = !(on && GameInfo.MusicEnabled);
	}
}
