/*
 * Keeps the last-awakened instance, whose TogglePause sets the global audio pause.
 */
using UnityEngine;

public class GameSoundManager : MonoBehaviour
{
	public static GameSoundManager instance;

	void Awake ()
	{
		instance = this;
	}

	public void TogglePause (bool pause)
	{
		AudioListener.pause = pause;
	}
}
