/*
 * Starts a share through VkSDK and reports its outcome to DDService. RequestShared picks the VkSDK
 * share call from the scene id and wraps the true or false result as a code. sharedCallBack logs
 * that code and passes true or false to DDService.OnShareFinished.
 */
using UnityEngine;

public class SharedManager : MonoBehaviour
{

	private const string CALL_BACK_CODE_OK = "100";
	private const string CALL_BACK_CODE_FAIL = "101";

	private static SharedManager instance;
	public static SharedManager Instance
	{
		get
		{
			if(instance == null)
			{
				if (FindObjectOfType<SharedManager> () == null) {
					GameObject go = new GameObject ("SharedManager");
					instance = go.AddComponent<SharedManager> ();
				} else {
					instance = FindObjectOfType<SharedManager> ();
				}
			}
			return instance;
		}
	}

	public void sharedCallBack (string code)
	{
		
		switch (code) {
		case CALL_BACK_CODE_OK:
			Debug.Log ("share Request ok");
			DDService.OnShareFinished(true);
			break;
			
		case CALL_BACK_CODE_FAIL:
			Debug.Log ("share Request Error");
			DDService.OnShareFinished(false);
			break;
		}
	}

	public static int SCENE_CODE_LT = 0;
	public static int SCENE_CODE_PYQ = 1;
	
		
	public void RequestShared(int sceneId)
	{
		VkSDK.SdkCommonEvent shareEvent = flag => sharedCallBack (flag ? CALL_BACK_CODE_OK : CALL_BACK_CODE_FAIL);
		// A scene id other than SCENE_CODE_LT or SCENE_CODE_PYQ starts no share, so no callback
		// ever runs.
		if (sceneId == SCENE_CODE_LT) {
			VkSDK.Instance.WeiXinShare (shareEvent);
		} else if (sceneId == SCENE_CODE_PYQ) {
			VkSDK.Instance.FriendShare (shareEvent);
		}
	}
	
}
