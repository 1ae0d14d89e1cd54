// Stand-in for the TalkingData analytics manager: no analytics service can be had here, so it only logs that the
// game was entered, with the channel the SDK gave. Compiled into the game's assembly, beside its caller VkSDK.
using UnityEngine;

public class TalkingDataManager
{
	public static readonly TalkingDataManager Instance = new TalkingDataManager ();

	public void EnterGame ()
	{
		Debug.Log ("TalkingData EnterGame, channel " + VkSDK.TdgaChannel);
	}
}
