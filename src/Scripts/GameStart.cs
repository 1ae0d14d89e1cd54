/*
 * Start initialises VkSDK; a true init flag asks for login, and the other event stores its flag in
 * mSdkLoginSuccess.
 */
using UnityEngine;

public class GameStart : MonoBehaviour
{
	void Start ()
	{
		VkSDK.Initialize ().InitSDK (initEvent, relogEvent);
	}

	private void initEvent (bool flag)
	{
		if (flag) {
			VkSDK.Instance.tryLogin ();
		}
	}

	private void relogEvent (bool flag)
	{
		VkSDK.Instance.mSdkLoginSuccess = flag;
	}
}
