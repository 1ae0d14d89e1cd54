/*
 * Routes video ad results. RequestAD asks VkSDK to show an ad and turns its true or false answer
 * into the finish or play-error code. ADCallBack logs most codes, and only on finish grants the
 * reward through DDService under the "watch_ad" tag.
 */
using UnityEngine;

public class ADManger : MonoBehaviour
{
	private const string CODE_REUQEST = "100";
	private const string CODE_REUQEST_ERROR = "101";
	private const string CODE_REUQEST_OK = "102";
	
	private const string CODE_PLAY_ERROR = "201";
	private const string CODE_PLAY_OK = "202";
	private const string CODE_PLAY_CANCEL = "203";
	private const string CODE_PLAY_FINISH = "204";
	
	private static ADManger instance;
	public static ADManger Instance
	{
		get
		{
			// Reuses an ADManger already in the scene, or else creates one on a new GameObject.
			if(instance == null)
			{
				if (FindObjectOfType<ADManger>() == null) {
					GameObject go = new GameObject ("ADManager");
					instance = go.AddComponent<ADManger> ();
				} else {
					instance = FindObjectOfType<ADManger> ();
				}
			}
			return instance;
		}
	}
	/// 视频播放回调
	public void ADCallBack (string code)
	{
		
		switch (code) {
		case CODE_REUQEST:
			break;

		case CODE_REUQEST_ERROR:
			Debug.Log("AD Request Error");
			break;
			
		case CODE_REUQEST_OK:
			Debug.Log("AD Request OK");
			break;

		case CODE_PLAY_ERROR:
			Debug.Log("AD Play Error");
			break;

		case CODE_PLAY_OK:
			Debug.Log("AD Play OK");
			break;
		case CODE_PLAY_FINISH:
			DDService.OnPurchaseGasSuccess("watch_ad");
			break;
		}
	}
	
	public void RequestAD ()
	{
		VkSDK.Instance.RequestAD (flag => ADCallBack (flag ? CODE_PLAY_FINISH : CODE_PLAY_ERROR));
	}

}
