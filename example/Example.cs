// The host's part, as Unity would play it: builds what the first scene holds, starts the game, plays a frame, and
// answers as the Java channel SDK does, by SendMessage ("onFinish", json) to the "VkSdk" object.
using System;
using UnityEngine;

public static class Example
{
	public static void BuildFirstScene ()
	{
		// Reset clears the objects, touches and bridge calls left by an earlier build, so every
		// test starts from an empty scene.
		Engine.Reset ();
		GameObject mainCamera = new GameObject ("Main Camera");
		// Camera.main finds the camera by this tag, and ScrollCamera measures its viewport with
		// it.
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera> ();
		CurtainPanel curtain = new GameObject ("CurtainPanel").AddComponent<CurtainPanel> ();
		curtain.LoadingIndicator = new GameObject ("Loading Indicator");
		MenuSoundManager sound = new GameObject ("MenuSoundManager").AddComponent<MenuSoundManager> ();
		sound.Music = sound.gameObject.AddComponent<AudioSource> ();
		sound.SFX = sound.gameObject.AddComponent<AudioSource> ();
		new GameObject ("GameStart").AddComponent<GameStart> ();
	}

	public static void StartGame ()
	{
		BuildFirstScene ();
		// Start runs only on a frame, so without this GameStart never initialises the SDK.
		Engine.Frame (0.02f);
	}

	public static void SdkAnswers (string json)
	{
		// Find gives null until an active "VkSdk" object exists, so call this only after
		// StartGame.
		GameObject.Find ("VkSdk").SendMessage ("onFinish", json);
	}

	public static string LastBridgeCall ()
	{
		// Throws when no bridge call has been recorded yet.
		return AndroidJavaClass.Calls [AndroidJavaClass.Calls.Count - 1];
	}

	static void Main ()
	{
		StartGame ();
		Console.WriteLine ("== bridge asked: " + LastBridgeCall ());
		SdkAnswers ("{\"errCode\":100,\"gameSilent\":false,\"imsiType\":\"YD\",\"openAd\":true}");
		Console.WriteLine ("== init applied: JsonName " + VkSDK.Instance.JsonName + ", music muted " + MenuSoundManager.instance.Music.mute + ", effects muted " + MenuSoundManager.instance.SFX.mute);
		Console.WriteLine ("== bridge asked: " + LastBridgeCall ());
		Console.WriteLine ("== loading indicator shown: " + CurtainPanel.instance.LoadingIndicator.activeSelf);
		SdkAnswers ("{\"errCode\":200}");
		Console.WriteLine ("== logged in: " + VkSDK.Instance.mSdkLoginSuccess + ", loading indicator shown: " + CurtainPanel.instance.LoadingIndicator.activeSelf);
	}
}
