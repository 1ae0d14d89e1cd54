/*
 * Drives VkIOSSDK against a native plugin reached through __Internal, whose answers come back as
 * onADCallBack codes. The test checks when CanShowAd reports an ad, that an ad or a share mutes
 * the music (and an ad also pauses audio) until its answer, and which codes count as success.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

public class VkIOSSDKTests
{
	[DllImport ("__Internal")]
	static extern IntPtr getLastCall ();
	[DllImport ("__Internal")]
	static extern void setADReady (int ready);

	static string LastPluginCall ()
	{
		// Copies the plugin's null-terminated string into a managed one; a zero pointer gives
		// null.
		return Marshal.PtrToStringAnsi (getLastCall ());
	}

	[Fact]
	public void AdsAndSharesGoThroughThePlugin ()
	{
		Example.BuildFirstScene ();
		new GameObject ("GameSoundManager").AddComponent<GameSoundManager> ();
		// GameInfo is static and outlives each test, and another test's gameSilent answer can
		// leave music disabled, which would keep it muted throughout.
		GameInfo.MusicEnabled = true;
		AudioSource music = MenuSoundManager.instance.Music;
		VkIOSSDK sdk = VkIOSSDK.Instance;
		GameObject plugin = GameObject.Find ("VkIOSSDK");
		bool? answer = null;

		setADReady (1);
		// The first check is expected to send initAD with the object and method to answer to, and
		// to report false until the 100 answer.
		Assert.False (sdk.CanShowAd ());
		Assert.Equal ("initAD VkIOSSDK onADCallBack", LastPluginCall ());
		plugin.SendMessage ("onADCallBack", "100");
		Assert.True (sdk.CanShowAd ());
		setADReady (0);
		Assert.False (sdk.CanShowAd ());
		// After 100, each check is expected to ask the plugin with checkAD, so setting the plugin
		// to 0 makes it false.
		Assert.Equal ("checkAD", LastPluginCall ());

		sdk.RequestAD (flag => answer = flag);
		Assert.Equal ("showAD", LastPluginCall ());
		// While an ad is up, music is muted and audio is paused: 200 restores both and reports
		// success, 201 reports failure, and 101 also restores the sound.
		Assert.True (music.mute);
		Assert.True (AudioListener.pause);
		plugin.SendMessage ("onADCallBack", "200");
		Assert.False (music.mute);
		Assert.False (AudioListener.pause);
		Assert.True (answer);
		sdk.RequestAD (flag => answer = flag);
		plugin.SendMessage ("onADCallBack", "201");
		Assert.False (answer);
		Assert.False (music.mute);
		Assert.False (AudioListener.pause);
		sdk.RequestAD (flag => answer = flag);
		plugin.SendMessage ("onADCallBack", "101");
		Assert.False (music.mute);
		Assert.False (AudioListener.pause);

		sdk.ShareFriend (flag => answer = flag);
		// ShareFriend sends shareWX 1 and ShareWeiXin sends shareWX 0; 300 is expected as success
		// and 301 as failure, with music unmuted after either.
		Assert.Equal ("shareWX 1", LastPluginCall ());
		Assert.True (music.mute);
		plugin.SendMessage ("onADCallBack", "300");
		Assert.False (music.mute);
		Assert.True (answer);
		sdk.ShareWeiXin (flag => answer = flag);
		Assert.Equal ("shareWX 0", LastPluginCall ());
		plugin.SendMessage ("onADCallBack", "301");
		Assert.False (music.mute);
		Assert.False (answer);

		sdk.GoComment ();
		Assert.Equal ("goComment", LastPluginCall ());
		setADReady (1);
		plugin.SendMessage ("onADCallBack", "100");
		// A 400 that follows the 100 is expected to turn CanShowAd false, even with the plugin set
		// to 1.
		plugin.SendMessage ("onADCallBack", "400");
		Assert.False (sdk.CanShowAd ());
	}
}
