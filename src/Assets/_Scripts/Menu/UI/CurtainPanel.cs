/*
 * Keeps the last-awakened panel as instance, and shows or hides its LoadingIndicator object.
 */
using UnityEngine;

public class CurtainPanel : MonoBehaviour
{
	public static CurtainPanel instance;
	public GameObject LoadingIndicator;

	void Awake ()
	{
		instance = this;
	}

	public void ToggleLoadingIndicator (bool show)
	{
		LoadingIndicator.SetActive (show);
	}
}
