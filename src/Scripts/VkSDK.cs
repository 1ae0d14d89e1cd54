/*
 * Unity-side bridge to an Android Java class. Public methods store a result callback in a static
 * slot and call a static bridge method; the bridge later reports back with a JSON string to
 * onFinish. onFinish reads errCode, whose hundreds digit marks init and settings, login, logout,
 * exit, pay, bind, share, relog or ad results, and fires the matching stored callback. Initialize
 * must run first, because it sets the static Instance and the persistent VkSdk object. tryLogin
 * adds a retrying login that is bounded by a ten-second countdown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Runtime.InteropServices;
using PelvoNia.JSON;

public class VkSDK : MonoBehaviour
{
	#region SDK Event
	public delegate void SdkCommonEvent(bool flag);
	/// <summary>
	/// Each result kind has a single static slot, so a new request of the same kind replaces any
	/// callback still waiting. Apart from pay success, a result with no stored callback is ignored.
	/// </summary>
	private static SdkCommonEvent msCurrentInitEvent;
	private static SdkCommonEvent msCurrentLogoutEvent;
	private static SdkCommonEvent msCurrentExitEvent;
	private static SdkCommonEvent msCurrentBindEvent;
	private static SdkCommonEvent msCurrentShareEvent;
	private static SdkCommonEvent msCurrentRelogEvent;
	public delegate void SdkLoginEvent(bool flag, string extra);
	private static SdkLoginEvent msCurrentLoginEvent;	
	public delegate void SdkGiftNoticeEvent(bool flag, JSONObject notice, JSONArray giftPacks);
	private static SdkGiftNoticeEvent msCurrentGetAllSettings;
	public delegate void SdkCommonEventWithExtra(bool flag, JSONArray extra);
	private static SdkCommonEventWithExtra msCurrentIapSetting;
	public delegate void SdkPayEvent(bool flag, string gameOrder, string sdkOrder);
	private static SdkPayEvent msCurrentPayEvent;
	public delegate void SdkRequestADEvent(bool flag);
	private static SdkRequestADEvent msCurrentRequestADEvent;
	#endregion
	#region Call Phone SDK Method
	[DllImport ("__Internal")]
	public static extern void requestJudgeADForCPP();
	#endregion
	public const int SCREEN_ORIENTATION_PORTRAIT = 1;
	public const int SCREEN_ORIENTATION_LANDSCAPE = 0;
	/// <summary>
	/// Every bridge call goes through this Java class, and each call builds a fresh
	/// AndroidJavaClass for it.
	/// </summary>
	private const string SDK_CLASSNAME = "com.selrivik.FCUnityBridge";
	/// <summary>
	/// Keys read from the JSON string that the bridge passes to onFinish.
	/// </summary>
	private const string FC_ERROR_CODE = "errCode";
	private const string FC_USER_GEMS = "userGems";
	private const string FC_ORDERNO = "orderNO";
	private const string FC_SDK_ORDERNO = "sdkOrderNO";
	private const string FC_ERR_DESC = "errDesc";
	private const string FC_USE_SDK_EXIT = "useSdkExit";
	private const string FC_SILENT = "gameSilent";
	private const string FC_USE_ORIGIN_NOTENOUGHGEMS = "useOriginNotEnoughGems";
	private const string FC_IMSI_TYPE = "imsiType";
	private const string FC_IAPSETTING = "iapSetting";
	private const string FC_NOTICESETTING = "noticeSetting";
	private const string FC_GIFTPACKSSETTING = "giftpackSetting";
	private const string FC_REQUESTAD = "requestAD";
	private const string FC_REQUESTADRETURNCODE = "requestAdReturnCode";
	private const string FC_OPEN_AD = "openAd";
	
	/// <summary>
	/// Codes compared with errCode in onFinish; the hundreds digit names the request kind, from 1xx
	/// for init and settings up to 9xx for ad requests.
	/// </summary>
	private const int FC_INIT_SUCCESS = 100;
	private const int FC_INIT_ERROR = 101;
	private const int FC_INIT_ALL_SUCCESS = 102;
	private const int FC_INIT_ALL_ERROR = 103;
	private const int FC_INIT_IAP_SUCCESS = 104;
	private const int FC_INIT_IAP_ERROR = 105;
	private const int FC_LOGIN_SUCCESS = 200;
	private const int FC_LOGIN_CANCEL = 201;
	private const int FC_LOGIN_ERROR = 202;
	private const int FC_LOGOUT_SUCCESS = 300;
	private const int FC_LOGOUT_CANCEL = 301;
	private const int FC_LOGOUT_ERROR = 302;
	private const int FC_EXIT_SUCCESS = 400;
	private const int FC_EXIT_CANCEL = 401;
	private const int FC_EXIT_ERROR = 402;
	private const int FC_PAY_SUCCESS = 500;
	private const int FC_PAY_CANCEL = 501;
	private const int FC_PAY_ERROR = 502;
	private const int FC_PAY_ORDERSUCCESS = 503;
	private const int FC_BIND_SUCCESS = 600;
	private const int FC_SHARE_SUCCESS = 700;
	private const int FC_SHARE_ERROR = 701;
	private const int FC_RELOG_SUCCESS = 800;
	private const int FC_RELOG_CANCEL = 801;
	private const int FC_RELOG_ERROR = 802;
	private const int FC_REQUESTAD_SUCCESS = 900;
	private const int FC_REQUESTAD_FAILED = 901;
	private const int FC_REQUESTAD_ERROR = 902;
	private static VkSDK msThis;

	public static VkSDK Instance {
		get {
			return msThis;
		}
	}
	public static int Channel {
		get;
		private set;
	}
	
	public static string ForumUrl {
		get;
		private set;
	}
	
	public static string TdgaChannel {
		get;
		private set;
	}
	
	public static bool OpenAd {
		get;
		private set;
	}
	
	public bool useSdkExit = false;
	public bool useOriginNotEnoughGems = true;
	public bool IsMusicEnabled = true;
	public string JsonName = "settings_uni";
	public bool mSdkLoginEnd = false;
	public bool mSdkLoginSuccess = false;
	public bool mSdkIapSettingEnd = false;
	public bool mSdkIapSettingSuccess = false;
	/// <summary>
	/// Reads TdgaChannel from the bridge and turns ads on by default. It then finds the root VkSdk
	/// object, or creates one that survives scene loads, and reuses or adds the VkSDK component on
	/// it.
	/// </summary>
	public static VkSDK Initialize ()
	{
		AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
		TdgaChannel = cls_unitybridge.CallStatic<string>("getTdgaChannel");
		OpenAd = true;
		// The leading slash limits Find to root-level objects, so a VkSdk nested under another
		// object is not picked up.
		GameObject go = GameObject.Find ("/VkSdk");
		if (go == null) {
			go = new GameObject ("VkSdk");
			UnityEngine.Object.DontDestroyOnLoad (go);
		}
		msThis = go.GetComponent<VkSDK> ();
		
		if (msThis == null) 
		{
			msThis = go.AddComponent<VkSDK> ();
		}
		TalkingDataManager talkingdataMgr = TalkingDataManager.Instance;
		return msThis;
	}

    #region Public API
    /// <summary>
    /// The callbacks are stored before the bridge call because onFinish looks them up when the
    /// result arrives. The bridge is given this object's name and onFinish as the method to report
    /// to.
    /// </summary>
    public void InitSDK (SdkCommonEvent initEvent, SdkCommonEvent relogEvent)
	{
		msCurrentInitEvent = initEvent;
		msCurrentRelogEvent = relogEvent;
		Debug.Log("InitSDK");
		AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
		cls_unitybridge.CallStatic ("init", msThis.name, "onFinish", 0, string.Empty);
		TalkingDataManager.Instance.EnterGame ();
	}
	
	public void Login (SdkLoginEvent loginEvent)
	{
		msCurrentLoginEvent = loginEvent;
		AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
		cls_unitybridge.CallStatic ("login");
	}
	
	/// <summary>
	/// Apart from the product id, name and price, the arguments are empty strings, the constant 1
	/// and a JSON object with an empty uid. The outcome comes back through onFinish codes 500 to
	/// 503.
	/// </summary>
	public void Pay (SdkPayEvent payEvent, string productId, string productName, double price)
	{
		msCurrentPayEvent = payEvent;
		AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
		JSONObject extraJso = new JSONObject { {"uid",string.Empty}};
		cls_unitybridge.CallStatic ("pay", string.Empty, productId, productName, string.Empty, price, 1, extraJso.ToString());
	}

	public void MoreGameButtonClicked()
	{
		AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
		cls_unitybridge.CallStatic ("moreGame");
	}

	public void Exit (SdkCommonEvent exitEvent)
	{
		msCurrentExitEvent = exitEvent;
		AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
		cls_unitybridge.CallStatic ("exit");
	}
	
	/// <summary>
	/// The result arrives through onFinish as 700 or 701 and goes to the stored share callback.
	/// </summary>
	public void FriendShare (SdkCommonEvent shareEvent)
	{
		msCurrentShareEvent = shareEvent;
		AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
		cls_unitybridge.CallStatic ("FriendShare");		
	}
	
	public void FriendShare (byte[] screenShot, SdkCommonEvent shareEvent)
	{
		msCurrentShareEvent = shareEvent;
	}
	
	public void WeiXinShare (SdkCommonEvent shareEvent)
	{
		msCurrentShareEvent = shareEvent;
		AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
		cls_unitybridge.CallStatic ("WeiXinShare");
	}
	
	public void WeiXinShare (byte[] screenShot, SdkCommonEvent shareEvent)
	{
		msCurrentShareEvent = shareEvent;
	}
	
	public void submit (string jsonString)
	{
	}

	public bool CanShowAD (){
		AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
		return cls_unitybridge.CallStatic<bool>("CanShowAD");
	
	}

	/// <summary>
	/// The result comes back through onFinish: 900 means true, while 901 and 902 both mean false.
	/// </summary>
	public void RequestAD (SdkRequestADEvent requestADEvent)
	{
		msCurrentRequestADEvent = requestADEvent;
		AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
		cls_unitybridge.CallStatic ("RequestAD");

	}


	/// <summary>
	/// Banner and interstitial calls are skipped entirely when OpenAd is false, which an init
	/// success can set from the openAd key.
	/// </summary>
	public void ShowBannerAD ()
	{
		if (OpenAd) {
			AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
			cls_unitybridge.CallStatic ("ShowBannerAD");
		}
	}
	
	public void HideBannerAD ()
	{
		if (OpenAd) {
			AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
			cls_unitybridge.CallStatic ("HideBannerAD");
		}
	}
	
	public void ShowInterstitialAD (bool withPosibility = false)
	{
		if (OpenAd) {
			AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
			cls_unitybridge.CallStatic ("ShowInterstitialAD", withPosibility);
		}
	}
	
	public void ShowRateDialog ()
	{
	}
	
	public void customService ()
	{
	}
	
	/// <summary>
	/// Only stores the callback; it fires when the bridge later sends 104 or 105 to onFinish.
	/// </summary>
	public void getIapSetting (SdkCommonEventWithExtra iapSettingevent)
	{
		msCurrentIapSetting = iapSettingevent;
	}
	
	public void getAllSetting (SdkGiftNoticeEvent allSettingEvent)
	{
		msCurrentGetAllSettings = allSettingEvent;
	}
	
	public string GetVersionCode ()
	{
		AndroidJavaClass cls_unitybridge = new AndroidJavaClass (SDK_CLASSNAME);
		return cls_unitybridge.CallStatic<string> ("GetVersionCode");
	}
    #endregion


	
	/// <summary>
	/// Every bridge result lands here: the JSON is parsed and errCode picks a case. A listed code
	/// without a case, such as 301, does nothing.
	/// </summary>
	private void onFinish (string args)
	{
		Debug.Log("VkSDK onFinish. args = " + args);
		JSONObject jso = JSONObject.Parse (args);
		// The number is cast to int so it can match the integer case labels.
		int errCode = (int)jso.GetNumber (FC_ERROR_CODE);
		switch (errCode) {
		case FC_INIT_SUCCESS:
			// Each optional key falls back to a default when absent: useSdkExit false,
			// useOriginNotEnoughGems false, JsonName settings_uni and OpenAd true. When gameSilent
			// is missing, the sound settings are left alone.
			if(jso.ContainsKey(FC_USE_SDK_EXIT))
			{
				useSdkExit = jso.GetBoolean (FC_USE_SDK_EXIT);
			}else{
				useSdkExit = false; 
			}
			if(jso.ContainsKey(FC_SILENT))
			{
				// One flag drives both sound settings: gameSilent true turns SFX and music off in
				// GameInfo, and MenuSoundManager is told to toggle each for the main menu.
				IsMusicEnabled = !jso.GetBoolean(FC_SILENT);
				GameInfo.SFXEnabled = IsMusicEnabled;
				MenuSoundManager.instance.ToggleSFX(Enums.Window.MainMenu);
				GameInfo.MusicEnabled = IsMusicEnabled;
				MenuSoundManager.instance.ToggleMusic(Enums.Window.MainMenu);
			}
			if(jso.ContainsKey(FC_USE_ORIGIN_NOTENOUGHGEMS))
			{
				useOriginNotEnoughGems = jso.GetBoolean(FC_USE_ORIGIN_NOTENOUGHGEMS);
			}else{
				useOriginNotEnoughGems = false;
			}
			if(jso.ContainsKey(FC_IMSI_TYPE))
			{
				// The imsiType string selects the settings file name put in JsonName; any value
				// other than the three listed also gives settings_uni.
				string imsiType = jso.GetString(FC_IMSI_TYPE);
				if(imsiType.Equals("DX"))
				{
					JsonName = "settings_egame";
				}else if(imsiType.Equals("LT"))
				{
					JsonName = "settings_uni";
				}else if(imsiType.Equals("YD"))
				{
					JsonName = "settings_migo";
				}else{
					JsonName = "settings_uni";
				}
			}else{
				JsonName = "settings_uni";
			}
			if(jso.ContainsKey(FC_OPEN_AD))
			{
				OpenAd = jso.GetBoolean(FC_OPEN_AD);
			}else{
				OpenAd = true;
			}
			// The init callback runs only after all the settings above are stored, so it can read
			// them.
			if (msCurrentInitEvent != null) {
				msCurrentInitEvent (true);
			}
			break;
		case FC_INIT_ERROR:
			if (msCurrentInitEvent != null) {
				msCurrentInitEvent (false);
			}
			break;
		case FC_INIT_ALL_SUCCESS:
			if (msCurrentGetAllSettings != null) {
				// Both settings parts are read only when a callback is waiting; on error the
				// callback gets nulls instead.
				JSONObject notice = jso.GetObject(FC_NOTICESETTING);
				JSONArray giftpacks = jso.GetArray(FC_GIFTPACKSSETTING);
				msCurrentGetAllSettings(true, notice, giftpacks);
			}
			break;
		case FC_INIT_ALL_ERROR:
			if (msCurrentGetAllSettings != null) {
				msCurrentGetAllSettings(false, null, null);
			}	
			break;
		case FC_INIT_IAP_SUCCESS:
			// An IAP success without the iapSetting key calls nothing, so the waiting callback
			// gets neither true nor false.
			if(jso.ContainsKey(FC_IAPSETTING))
			{
				JSONArray iapSetting = jso.GetArray(FC_IAPSETTING);
				if (msCurrentIapSetting != null) {
					msCurrentIapSetting (true, iapSetting);
				}
			}
			break;
		case FC_INIT_IAP_ERROR:
			if (msCurrentIapSetting != null) {
				msCurrentIapSetting (false, null);
			}
			break;
		case FC_LOGIN_SUCCESS:
			if (msCurrentLoginEvent != null) {
				// Success passes an empty extra string; failure or cancel passes null.
				string extra = string.Empty;
				msCurrentLoginEvent (true, extra);
			}
			break;
		case FC_LOGIN_CANCEL:
		case FC_LOGIN_ERROR:
			if (msCurrentLoginEvent != null) {
				msCurrentLoginEvent (false, null);
			}
			break;
		case FC_PAY_ORDERSUCCESS:
			DDService.OnCommonCreateOrderSuccess();
			break;
		case FC_PAY_SUCCESS:
			// When no pay callback is stored, a success is still reported to DDService by its
			// order number, while cancels and errors are dropped.
			if (msCurrentPayEvent != null) {
				msCurrentPayEvent (true, jso.GetString(FC_ORDERNO), jso.GetString(FC_ERR_DESC));
			}else{
				DDService.OnCommonPurchaseSuccess(jso.GetString(FC_ORDERNO));
			}
			break;
		case FC_PAY_CANCEL:
		case FC_PAY_ERROR:
			if (msCurrentPayEvent != null) {
				msCurrentPayEvent (false, jso.GetString(FC_ORDERNO), jso.GetString(FC_ERR_DESC));
			}
			break;
		case FC_LOGOUT_SUCCESS:
			if (msCurrentLogoutEvent != null) {
				msCurrentLogoutEvent (true);
			}
			break;
		case FC_LOGOUT_ERROR:
			if (msCurrentLogoutEvent != null) {
				msCurrentLogoutEvent (false);
			}
			break;
		case FC_EXIT_SUCCESS:
			if (msCurrentExitEvent != null) {
				msCurrentExitEvent (true);
			}
			break;
		case FC_EXIT_CANCEL:
		case FC_EXIT_ERROR:
			if (msCurrentExitEvent != null) {
				msCurrentExitEvent (false);
			}
			break;
		case FC_BIND_SUCCESS:
			if (msCurrentBindEvent != null) {
				msCurrentBindEvent (true);
			}
			break;
		case FC_SHARE_SUCCESS:
			if (msCurrentShareEvent != null) {
				msCurrentShareEvent (true);
			}
			break;
		case FC_SHARE_ERROR:
			if (msCurrentShareEvent != null) {
				msCurrentShareEvent (false);
			}
			break;
		case FC_RELOG_SUCCESS:
			if (msCurrentRelogEvent != null) {
				msCurrentRelogEvent (true);
			}
			break;
		case FC_RELOG_CANCEL:
		case FC_RELOG_ERROR:
			if (msCurrentRelogEvent != null) {
				msCurrentRelogEvent (false);
			}
			break;
		case FC_REQUESTAD_SUCCESS:
			if (msCurrentRequestADEvent != null) {
				msCurrentRequestADEvent (true);
			}
			break;
		case FC_REQUESTAD_FAILED:
			if (msCurrentRequestADEvent != null) {
				msCurrentRequestADEvent (false);
			}
			break;
		case FC_REQUESTAD_ERROR:
			if (msCurrentRequestADEvent != null) {
				msCurrentRequestADEvent (false);
			}
			break;
		}
	}
	
	
	/// <summary>
	/// Clears the end flag, starts a login and starts the countdown. loginEvent re-calls Login
	/// after each failure until a success or the countdown sets mSdkLoginEnd.
	/// </summary>
	public void tryLogin()
	{
		VkSDK.Instance.mSdkLoginEnd = false;
		VkSDK.Instance.Login (loginEvent);
		StartCoroutine (LoginTimeCountDown ());
	}
	
	IEnumerator LoginTimeCountDown()
	{
		// Ten one-second waits, about 10 seconds of scaled game time, then the login window is
		// closed.
		int time = 10;
		while (time > 0)
		{
			time--;
			yield return new WaitForSeconds(1);
		}
		VkSDK.Instance.mSdkLoginEnd = true;
	}
	
	private void loginEvent (bool flag, string extraData)
	{
		Debug.Log("VkSDK LOGIN=" + flag);
		if (flag) {
			// Success hides the loading indicator and sets both flags; the countdown keeps running
			// and later sets the end flag again.
			CurtainPanel.instance.ToggleLoadingIndicator(false);
			VkSDK.Instance.mSdkLoginSuccess = true;	
			VkSDK.Instance.mSdkLoginEnd = true;
		} else {
			// A failure inside the window starts another Login with the same callback; once the
			// window closes, failures end the loop.
			if(!mSdkLoginEnd){
				VkSDK.Instance.Login (loginEvent);
			}
		}
	}
}
