/*
 * Scrolls a scoreboard container up and down by touch drag, lets it coast after the finger stops,
 * and eases it back when it passes the top or bottom snap point. OnMouseDown raises the shared
 * MenuEvents.IsScrolling flag and seeds both stored world positions. Update then moves the
 * container by the y change between frames, and OnMouseUp ends the drag. Enabling turns on the
 * scroll camera and gives it the drag collider; disabling turns it off.
 */
using UnityEngine;

public class ScoreBoardScroll : MonoBehaviour
{

	public GameObject ScrollCamera;
	public GameObject ScrollContainer;
	public GameObject TopSnapPoint;
	public GameObject BottomSnapPoint;

	/// <summary>
	/// The last per-frame vertical move in world units; after release it becomes the coasting
	/// speed.
	/// </summary>
	private float translation;
	private Vector3 topSnapVelocity;
	private Vector3 bottomSnapVelocity;
	private Transform scoreBoardTransform;
	private GameObject[] achievementButtons;

	void Start ()
	{
		scoreBoardTransform = ScrollContainer.transform;
	}

	void Update ()
	{
		if (MenuEvents.IsScrolling && Input.touchCount > 0 && Input.touches [0].phase == TouchPhase.Moved) {
			Vector2 touchPos = Input.GetTouch (0).position;
			MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint (touchPos);
			translation = MenuEvents.MouseWP.y - MenuEvents.OldMouseWP.y;
			scoreBoardTransform.Translate (Vector2.up * translation);
			MenuEvents.OldMouseWP = MenuEvents.MouseWP;
		} else {
			// Coasting shrinks by Time.deltaTime each frame and stops at 0.1 or less. At 60 fps, a
			// move of 0.3 takes about 12 frames to fade.
			if (Mathf.Abs (translation) > 0.1f) {
				if (translation < 0) {
					translation += Time.deltaTime;
				} else if (translation > 0) {
					translation -= Time.deltaTime;
				}
				scoreBoardTransform.Translate (Vector2.up * translation);
			}
			if (scoreBoardTransform.position.y > TopSnapPoint.transform.position.y) {
				translation = 0;
				scoreBoardTransform.position = Vector3.SmoothDamp(scoreBoardTransform.position, TopSnapPoint.transform.position, ref topSnapVelocity, 0.2f);
			} else if (scoreBoardTransform.position.y < BottomSnapPoint.transform.position.y) {
				translation = 0;
				scoreBoardTransform.position = Vector3.SmoothDamp(scoreBoardTransform.position, BottomSnapPoint.transform.position, ref bottomSnapVelocity, 0.2f);
			}
		}
	}

	void OnMouseDown ()
	{
		MenuEvents.IsScrolling = true;
		Vector2 mousePos = Input.mousePosition;
		MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint (mousePos);
		MenuEvents.OldMouseWP = MenuEvents.MouseWP;
	}

	void OnMouseUp ()
	{
		MenuEvents.IsScrolling = false;
	}

	void OnEnable ()
	{
		ScrollCamera.SetActive (true);
		ScrollCamera.GetComponent<ScrollCamera> ().SetDrawCollider (transform.FindChild("Drag Area").GetComponent<BoxCollider2D>(), new Vector3 (ScrollContainer.transform.position.x, 0, 0));
		ScrollCamera.GetComponent<Camera>().orthographicSize = 3.5f;
	}

	void OnDisable ()
	{
		if (ScrollCamera != null) {
			ScrollCamera.SetActive (false);
		}
	}
}
