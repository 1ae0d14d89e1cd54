#if UNITY_IPHONE
using System;
using UnityEngine;
using System.Runtime.InteropServices;

public class VkIOSSDK : MonoBehaviour
{
	#region DLLImport

	[DllImport ("__Internal")]
	public static extern void showAD();
	[DllImport ("__Internal")]
	public static extern void initAD(string ObjName, string FuncName);
	[DllImport ("__Internal")]
	public static extern bool checkAD();

	[DllImport ("__Internal")]
	public static extern bool shareWX(bool timeLine);
	[DllImport ("__Internal")]
	public static extern bool goComment();

	#endregion


	private static VkIOSSDK instance;
	public static VkIOSSDK Instance
	{
		get
		{	
			if(instance == null)
			{
				if (FindObjectOfType<VkIOSSDK> () == null) {
					GameObject go = new GameObject ("VkIOSSDK");
					instance = go.AddComponent<VkIOSSDK> ();
					DontDestroyOnLoad(instance);
				} else {
					instance = FindObjectOfType<VkIOSSDK> ();
				}
			}
			return instance;
		}
	}

	System.Action<bool> currentWatchAdCallback;
	System.Action<bool> currentShareCallback;

	private bool adSupported = true;
	private bool adInited = false;

// consts
	private const string AD_CALLBACK_NOT_SUPPORT = "400";
	private const string AD_CALLBACK_INIT_SUCCESS = "100";
	private const string AD_CALLBACK_INIT_FAIL = "101";
	private const string AD_SHOW_SUCCESS = "200";
	private const string AD_SHOW_FAIL = "201";

	private const string WX_CALLBACK_SHARE_SUCCESS = "300";
	private const string WX_CALLBACK_SHARE_FAIL = "301";


	public void Init()
	{
		initAD(this.gameObject.name, "onADCallBack");
	}

	public bool CanShowAd()
	{
		if (adSupported == false) {
			return false;
		}
		if (adInited == false) {
			Init();
			return false;
		}
		if (checkAD()) {
			return true;
		} else {
			return false;	
		}
	}


	public void onADCallBack(string code)
	{
		switch (code) {
			case AD_CALLBACK_NOT_SUPPORT:
			adSupported = false;
			break;
			
			case AD_CALLBACK_INIT_SUCCESS:
			adInited = true;
			break;
			
			case AD_CALLBACK_INIT_FAIL:
			if(MenuSoundManager.instance != null)
			{
				MenuSoundManager.instance.ToggleMusicForAD(true);
			}
			if(GameSoundManager.instance != null)
			{
				GameSoundManager.instance.TogglePause(false);

			}
			adInited = false;
			break;

			case AD_SHOW_SUCCESS:
			if(MenuSoundManager.instance != null)
			{
				MenuSoundManager.instance.ToggleMusicForAD(true);
			}
			if(GameSoundManager.instance != null)
			{
				GameSoundManager.instance.TogglePause(false);
			}
			if (currentWatchAdCallback != null) {
				currentWatchAdCallback (true);
			}
			currentWatchAdCallback = null;
			break;

			case AD_SHOW_FAIL:
			if(MenuSoundManager.instance != null)
			{
				MenuSoundManager.instance.ToggleMusicForAD(true);
			}
			if(GameSoundManager.instance != null)
			{
				GameSoundManager.instance.TogglePause(false);
			}
			if (currentWatchAdCallback != null) {
				currentWatchAdCallback (false);
			}
			currentWatchAdCallback = null;
			break;

			case WX_CALLBACK_SHARE_SUCCESS:
			if(MenuSoundManager.instance != null)
			{
				MenuSoundManager.instance.ToggleMusicForAD(true);
			}
			if (currentShareCallback != null) {
				currentShareCallback (true);
			}
			currentShareCallback = null;
			break;

			case WX_CALLBACK_SHARE_FAIL:
			if(MenuSoundManager.instance != null)
			{
				MenuSoundManager.instance.ToggleMusicForAD(true);
			}
			if (currentShareCallback != null) {
				currentShareCallback (false);
			}
			currentShareCallback = null;
			break;
		}
	}

	public void RequestAD (System.Action<bool> callback)
	{
		if(MenuSoundManager.instance != null)
		{
			MenuSoundManager.instance.ToggleMusicForAD(false);
		}
		if(GameSoundManager.instance != null)
		{
			GameSoundManager.instance.TogglePause(true);
		}
		currentWatchAdCallback = callback;
		VkIOSSDK.showAD ();
	}

	public bool IsADInitFinished ()
	{
		return adInited;
	}

	/// 微信分享 
	public void ShareWeiXin (System.Action<bool> callback)
	{
		if(MenuSoundManager.instance != null)
		{
			MenuSoundManager.instance.ToggleMusicForAD(false);
		}
		currentShareCallback = callback;
		VkIOSSDK.shareWX (false);
	}

	public void ShareFriend (System.Action<bool> callback)
	{
		if(MenuSoundManager.instance != null)
		{
			MenuSoundManager.instance.ToggleMusicForAD(false);
		}
		currentShareCallback = callback;
		VkIOSSDK.shareWX (true);
	}

	public void GoComment()
	{
		VkIOSSDK.goComment ();
	}
}
#endif
