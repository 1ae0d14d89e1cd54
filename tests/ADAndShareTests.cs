/*
 * Checks that rewarded-ad and share answers reach the game, both as onFinish JSON on the Android
 * bridge and as codes sent by name to the ADManager's ADCallBack and the SharedManager's
 * sharedCallBack.
 */
using UnityEngine;
using Xunit;

public class ADAndShareTests
{
	[Fact]
	public void WatchedAdGivesGas ()
	{
		Example.StartGame ();
		// The 100 init answer gets the game past start-up before any ad is asked.
		Example.SdkAnswers ("{\"errCode\":100}");
		int gas = GameInfo.Gas;
		ADManger.Instance.RequestAD ();
		Assert.Equal ("com.selrivik.FCUnityBridge.RequestAD ()", Example.LastBridgeCall ());
		// On the bridge, 900 is expected to add one gas and 901 none.
		Example.SdkAnswers ("{\"errCode\":900}");
		Assert.Equal (gas + 1, GameInfo.Gas);
		ADManger.Instance.RequestAD ();
		Example.SdkAnswers ("{\"errCode\":901}");
		Assert.Equal (gas + 1, GameInfo.Gas);
		// Of these seven ADCallBack codes, exactly one is expected to add gas.
		foreach (string code in new string[] { "204", "100", "101", "102", "201", "202", "203" }) {
			GameObject.Find ("ADManager").SendMessage ("ADCallBack", code);
		}
		Assert.Equal (gas + 2, GameInfo.Gas);
	}

	[Fact]
	public void ShareReachesDDService ()
	{
		Example.StartGame ();
		Example.SdkAnswers ("{\"errCode\":100}");
		// SCENE_CODE_PYQ is expected to call FriendShare and SCENE_CODE_LT WeiXinShare; 700 and
		// 701 then reach DDService as success and failure.
		SharedManager.Instance.RequestShared (SharedManager.SCENE_CODE_PYQ);
		Assert.Equal ("com.selrivik.FCUnityBridge.FriendShare ()", Example.LastBridgeCall ());
		Example.SdkAnswers ("{\"errCode\":700}");
		Assert.True (DDService.LastShareSucceeded);
		SharedManager.Instance.RequestShared (SharedManager.SCENE_CODE_LT);
		Assert.Equal ("com.selrivik.FCUnityBridge.WeiXinShare ()", Example.LastBridgeCall ());
		Example.SdkAnswers ("{\"errCode\":701}");
		Assert.False (DDService.LastShareSucceeded);
		// sharedCallBack takes its code as a string: 100 is expected to mark success and 101
		// failure.
		GameObject.Find ("SharedManager").SendMessage ("sharedCallBack", "100");
		Assert.True (DDService.LastShareSucceeded);
		GameObject.Find ("SharedManager").SendMessage ("sharedCallBack", "101");
		Assert.False (DDService.LastShareSucceeded);
	}
}
