/*
 * Checks VkSDK against the channel SDK's onFinish answers, where the errCode says what is answered
 * (as the tests use them: 100 and 101 init, 102 to 105 settings, 200s login, 400s exit, 500s
 * payment, 700s share, 800s relogin, 900s ads) and other keys carry its data. Each test rebuilds
 * the scene with Example.StartGame, which also clears the recorded bridge calls, and reads those
 * calls to see what the game asked.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class VkSDKTests
{
	/// <summary>
	/// Counts the login requests recorded since the last StartGame, whose Engine.Reset empties the
	/// list.
	/// </summary>
	static int LoginsAsked ()
	{
		return AndroidJavaClass.Calls.FindAll (call => call.EndsWith (".login ()")).Count;
	}

	[Fact]
	public void InitAnswerAppliesTheSettings ()
	{
		Example.StartGame ();
		VkSDK sdk = VkSDK.Instance;
		// gameSilent false leaves both sound settings on, so neither audio source is muted.
		Example.SdkAnswers ("{\"errCode\":100,\"useSdkExit\":true,\"gameSilent\":false,\"useOriginNotEnoughGems\":true,\"imsiType\":\"DX\",\"openAd\":false}");
		Assert.True (sdk.useSdkExit);
		Assert.True (GameInfo.SFXEnabled);
		Assert.True (GameInfo.MusicEnabled);
		Assert.False (MenuSoundManager.instance.SFX.mute);
		Assert.False (MenuSoundManager.instance.Music.mute);
		Assert.True (sdk.useOriginNotEnoughGems);
		Assert.Equal ("settings_egame", sdk.JsonName);
		Assert.False (VkSDK.OpenAd);
		// One init answer leads to exactly one login request.
		Assert.Equal (1, LoginsAsked ());
		// imsiType picks JsonName: DX gives egame, LT uni and YD migo, and an unknown type falls
		// back to uni, as does a missing one below.
		string[][] imsiTypes = { new string[] { "LT", "settings_uni" }, new string[] { "YD", "settings_migo" }, new string[] { "XX", "settings_uni" } };
		foreach (string[] imsiType in imsiTypes) {
			Example.SdkAnswers ("{\"errCode\":100,\"imsiType\":\"" + imsiType [0] + "\"}");
			Assert.Equal (imsiType [1], sdk.JsonName);
		}
		Example.SdkAnswers ("{\"errCode\":100,\"imsiType\":\"YD\",\"gameSilent\":true}");
		Assert.False (GameInfo.MusicEnabled);
		Assert.True (MenuSoundManager.instance.Music.mute);
		// An answer without the optional keys resets them: useSdkExit and useOriginNotEnoughGems
		// go false, and OpenAd goes true.
		Example.SdkAnswers ("{\"errCode\":100}");
		Assert.False (sdk.useSdkExit);
		Assert.False (sdk.useOriginNotEnoughGems);
		Assert.Equal ("settings_uni", sdk.JsonName);
		Assert.True (VkSDK.OpenAd);
		bool? initialised = null;
		// InitSDK can be called again with new events, and a 101 answer is expected to report
		// failure to the init event; the second event is null here.
		sdk.InitSDK (flag => initialised = flag, null);
		Example.SdkAnswers ("{\"errCode\":101}");
		Assert.False (initialised);
	}

	[Fact]
	public void FailedLoginIsAskedAgainForTenSeconds ()
	{
		Example.StartGame ();
		VkSDK sdk = VkSDK.Instance;
		Example.SdkAnswers ("{\"errCode\":100}");
		// 19 frames of 0.5 s bring the clock to 9.5 s after login was first asked, so the 202
		// failure still falls inside the ten seconds and a second login is asked.
		for (int frame = 0; frame < 19; frame++) {
			Engine.Frame (0.5f);
		}
		Example.SdkAnswers ("{\"errCode\":202}");
		Assert.Equal (2, LoginsAsked ());
		// One more frame reaches 10 s; a 201 failure then asks no further login, and the loading
		// indicator stays up until 200 hides it and marks the login done.
		Engine.Frame (0.5f);
		Example.SdkAnswers ("{\"errCode\":201}");
		Assert.Equal (2, LoginsAsked ());
		Assert.True (CurtainPanel.instance.LoadingIndicator.activeSelf);
		Example.SdkAnswers ("{\"errCode\":200}");
		Assert.False (CurtainPanel.instance.LoadingIndicator.activeSelf);
		Assert.True (sdk.mSdkLoginSuccess);
	}

	[Fact]
	public void PaymentIsPaidOnlyOnTheSdksSuccess ()
	{
		Example.StartGame ();
		VkSDK sdk = VkSDK.Instance;
		// With no Pay pending, answers go to DDService: 503 marks an order pending, and 500 pays
		// it with the answer's orderNO.
		Example.SdkAnswers ("{\"errCode\":503}");
		Assert.True (DDService.OrderPending);
		Example.SdkAnswers ("{\"errCode\":500,\"orderNO\":\"order1\"}");
		Assert.False (DDService.OrderPending);
		Assert.Equal ("order1", DDService.PaidOrderNO);
		bool? paid = null;
		string paidOrder = null;
		sdk.Pay ((flag, gameOrder, sdkOrder) => { paid = flag; paidOrder = gameOrder; }, "gas_10", "Gas", 6);
		// The call is recorded with product id, name and price in their places and empty values
		// around them; no answer has come yet, so the event has not been called.
		Assert.Equal ("com.selrivik.FCUnityBridge.pay (, gas_10, Gas, , 6, 1, {\"uid\":\"\"})", Example.LastBridgeCall ());
		Assert.Null (paid);
		// Both 501 and 502 are expected to report failure; paid is reset in between to show that
		// 502 calls the event again.
		Example.SdkAnswers ("{\"errCode\":501,\"orderNO\":\"order2\"}");
		Assert.False (paid);
		paid = null;
		Example.SdkAnswers ("{\"errCode\":502,\"orderNO\":\"order2\"}");
		Assert.False (paid);
		// The 500 success goes to the Pay event with the answer's orderNO, while DDService keeps
		// order1, so a pending Pay takes the answer from DDService.
		Example.SdkAnswers ("{\"errCode\":500,\"orderNO\":\"order2\"}");
		Assert.True (paid);
		Assert.Equal ("order2", paidOrder);
		Assert.Equal ("order1", DDService.PaidOrderNO);
	}

	[Fact]
	public void OtherAnswersReachTheirEvents ()
	{
		Example.StartGame ();
		VkSDK sdk = VkSDK.Instance;
		List<string> heard = new List<string> ();
		sdk.Exit (flag => heard.Add ("exit " + flag));
		sdk.WeiXinShare (flag => heard.Add ("share " + flag));
		sdk.RequestAD (flag => heard.Add ("ad " + flag));
		sdk.getIapSetting ((flag, extra) => heard.Add ("iap " + flag + " " + extra));
		sdk.getAllSetting ((flag, notice, giftPacks) => heard.Add ("all " + flag + " " + notice + " " + giftPacks));
		// Each code reaches the event of its kind: 400 exit success, 401 and 402 failure; 700 and
		// 701 share; 900 ad success, 901 and 902 failure; 105 fails the IAP setting and 103 all
		// settings, with empty extras.
		foreach (int code in new int[] { 400, 401, 402, 700, 701, 900, 901, 902, 105, 103 }) {
			Example.SdkAnswers ("{\"errCode\":" + code + "}");
		}
		// 104 and 102 succeed and hand on iapSetting, noticeSetting and giftpackSetting as compact
		// JSON text.
		Example.SdkAnswers ("{\"errCode\":104,\"iapSetting\":[{\"id\":\"gas_10\"}]}");
		Example.SdkAnswers ("{\"errCode\":102,\"noticeSetting\":{\"text\":\"hi\"},\"giftpackSetting\":[1]}");
		Assert.Equal (new string[] { "exit True", "exit False", "exit False", "share True", "share False", "ad True", "ad False", "ad False",
			"iap False ", "all False  ", "iap True [{\"id\":\"gas_10\"}]", "all True {\"text\":\"hi\"} [1]" }, heard);

		// Only 800 leaves mSdkLoginSuccess true, and a later 800 sets it again after 801 cleared
		// it.
		foreach (int code in new int[] { 800, 801, 800, 802 }) {
			Example.SdkAnswers ("{\"errCode\":" + code + "}");
			Assert.Equal (code == 800, sdk.mSdkLoginSuccess);
		}

		// With openAd false, the banner and interstitial calls are expected never to reach the
		// bridge.
		Example.SdkAnswers ("{\"errCode\":100,\"openAd\":false}");
		AndroidJavaClass.Calls.Clear ();
		sdk.ShowBannerAD ();
		sdk.HideBannerAD ();
		sdk.ShowInterstitialAD ();
		Assert.Empty (AndroidJavaClass.Calls);
		Example.SdkAnswers ("{\"errCode\":100,\"openAd\":true}");
		AndroidJavaClass.Calls.Clear ();
		sdk.ShowBannerAD ();
		sdk.HideBannerAD ();
		sdk.ShowInterstitialAD (true);
		sdk.MoreGameButtonClicked ();
		// CallStatic<T> answers from AndroidJavaClass.Answers by method name, so these set what
		// CanShowAD and GetVersionCode return.
		AndroidJavaClass.Answers ["CanShowAD"] = true;
		AndroidJavaClass.Answers ["GetVersionCode"] = "12";
		Assert.True (sdk.CanShowAD ());
		Assert.Equal ("12", sdk.GetVersionCode ());
		// Calls are compared without the bridge class prefix; ShowInterstitialAD records its bool
		// argument as True.
		Assert.Equal (new string[] { "ShowBannerAD ()", "HideBannerAD ()", "ShowInterstitialAD (True)", "moreGame ()", "CanShowAD ()", "GetVersionCode ()" },
			AndroidJavaClass.Calls.ConvertAll (call => call.Substring ("com.selrivik.FCUnityBridge.".Length)));
	}
}
